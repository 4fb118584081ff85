using UnityEngine;
using UnityEngine.UI;

public class guifit : MonoBehaviour {
	GUITexture texture;
	// Use this for initialization
	void Start () {
		// The GUITexture named like this object is fitted to the screen and kept in texture.
		texture=GUIUtils.FindAndFit(name);
	}
}
