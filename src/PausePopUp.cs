using UnityEngine;

/// <summary>
/// The pause popup. GameManager opens it and freezes time; HidePopUp closes it and resumes.
/// </summary>
public class PausePopUp : MonoBehaviour {
	public static PausePopUp instance;

	void Awake() {
		instance = this;
	}

	public void HidePopUp() {
		gameObject.SetActive(false);
		Time.timeScale = 1;
	}
}
