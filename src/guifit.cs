using UnityEngine;
using UnityEngine.UI;

public class guifit : MonoBehaviour {
	GUITexture texture;
	// Use this for initialization
	void Start () {
		// The returned texture is kept in texture, looked up by this object's own name.
		texture=GUIUtils.FindAndFit(name);
	}
}
