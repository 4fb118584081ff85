using UnityEngine;

/// <summary>
/// An apple to shoot. GameManager counts the hits in the "AppleShooted" pref.
/// </summary>
public class TargetAimScriptMe : MonoBehaviour {

	/// <summary>
	/// The apple leaves play at once, so a later shot cannot count it twice.
	/// </summary>
	public void HitTarget() {
		PlayerPrefs.SetInt("AppleShooted", PlayerPrefs.GetInt("AppleShooted") + 1);
		gameObject.SetActive(false);
		GameObject.Find("GameManager").SendMessage("CheckLevelComplete");
	}
}
