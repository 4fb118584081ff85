using UnityEngine;

public class FrontAndBack : MonoBehaviour {
	public  GameObject frontLimit;
	public GameObject BackLimit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
					// This runs every frame, so the object stays at frontLimit's position and any
					// other movement is overwritten.
					transform.position = frontLimit.transform.position;
	
	}
}
