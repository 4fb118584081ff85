/*
 * Rotates this object every frame by speed degrees around its own x or y axis, picked by the axis
 * string.
 */
using UnityEngine;
using UnityEngine.UI;

public class fanRotatScript : MonoBehaviour {
	public string axis="x";
	Vector3 anglee=new Vector3(0f,0f,0f);
	public float speed=1.0f;

	void Update () {
		if(axis=="x"){
			anglee.x=speed;
		}
		if(axis=="y"){
			anglee.y=speed;
		}

		transform.Rotate (anglee);
	}
}
