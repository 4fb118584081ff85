/*
 * Start, Update and both kinematic hooks are empty. KA branches on the saved Level, and only level
 * 1 runs code: a lookup of "Level1".
 */
using UnityEngine;

public class SubGM : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	private void KA(bool val)
	{
		switch (PlayerPrefs.GetInt("Level"))
		{
		case 1:
		{
			GameObject.Find("Level1");
			break;
		}
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		}
	}

	private void ActiveKinematic()
	{
	}

	private void DeActiveKinematic()
	{
	}
}
