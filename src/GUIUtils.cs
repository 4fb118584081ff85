using UnityEngine;

/// <summary>
/// Helpers for the legacy GUITextures, laid out on a 1280x800 design page.
/// </summary>
public static class GUIUtils {

	/// <summary>
	/// Finds the named object and scales its pixelInset from the design page to the screen.
	/// </summary>
	public static GUITexture FindAndFit(string name) {
		GUITexture texture = GameObject.Find(name).GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		float scaleX = Screen.width / 1280f;
		float scaleY = Screen.height / 800f;
		texture.pixelInset = new Rect(inset.x * scaleX, inset.y * scaleY, inset.width * scaleX, inset.height * scaleY);
		return texture;
	}
}
