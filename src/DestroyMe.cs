using UnityEngine;

/// <summary>
/// Removes its GameObject a set time after it starts.
/// </summary>
public class DestroyMe : MonoBehaviour {
	
	public float time;

	// Use this for initialization
	void Start () {
		// time is in seconds. A value of 0 removes the object at the end of the frame.
		Destroy (this.gameObject, time);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
