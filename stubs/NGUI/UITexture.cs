// Part of the small NGUI replacement written from the game's calls: UITexture shows a texture;
// MakePixelPerfect sizes the widget (its scale) to the texture.
using UnityEngine;

public class UITexture : UIWidget
{
	public Texture mainTexture;

	public void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		transform.localScale = new Vector3(mainTexture.width, mainTexture.height, 1f);
	}
}
