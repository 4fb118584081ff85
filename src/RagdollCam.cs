/*
 * Follows the object named "arrMe(Clone)". Each frame the camera eases toward a point 25 units
 * before the target on x, then turns to face it; while no target exists it searches again.
 */
using UnityEngine;

public class RagdollCam : MonoBehaviour
{
	public GameObject lookAtPos;

	public float AdjustZ = -2f;

	public float AdjustY = 0.5f;

	private void Start()
	{
		FindTarget();
	}

	private void FindTarget()
	{
		if (GameObject.Find("arrMe(Clone)"))
		{
			lookAtPos = GameObject.Find("arrMe(Clone)");
		}
	}

	private void Update()
	{
		if (lookAtPos)
		{
			// Below level 11 the easing factor is 0.55 per second, and from level 11 on it is
			// 1.45; at 60 fps that closes about 0.9% or 2.4% of the gap each frame.
			if (PlayerPrefs.GetInt("Level") < 11)
			{
				transform.position = Vector3.Lerp(transform.position, new Vector3(lookAtPos.transform.position.x - 25f, lookAtPos.transform.position.y, lookAtPos.transform.position.z), Time.deltaTime * 0.55f);
			}
			else
			{
				transform.position = Vector3.Lerp(transform.position, new Vector3(lookAtPos.transform.position.x - 25f, lookAtPos.transform.position.y, lookAtPos.transform.position.z), Time.deltaTime * 1.45f);
			}
			transform.LookAt(lookAtPos.transform);
		}
		else
		{
			FindTarget();
		}
	}
}
