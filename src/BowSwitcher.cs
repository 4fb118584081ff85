using UnityEngine;

/// <summary>
/// Holds the chosen gun. Player shows AllGuns[currentBow - 1], so the count starts at 1.
/// </summary>
public class BowSwitcher : MonoBehaviour {
	public static int currentBow = 1;
}
