using UnityEngine;

/// <summary>
/// Holds no behaviour; it exists only as a component.
/// </summary>
public class AnimControler : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
