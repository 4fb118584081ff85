using UnityEngine;
using UnityEngine.UI;

public class guifit : MonoBehaviour {
	GUITexture thisname;
	// Use this for initialization
	void Start () {
		// The returned texture is kept in thisname, looked up by this object's own name.
		thisname=GUIUtils.FindAndFit(name);
	}
}
