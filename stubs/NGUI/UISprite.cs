// Part of the small NGUI replacement written from the game's calls: UISprite names a sprite of
// an atlas. The stand-in atlases carry no sprite sizes, so MakePixelPerfect leaves the scale.
public class UISprite : UIWidget
{
	public UIAtlas atlas;
	public string spriteName = "";

	public void MakePixelPerfect()
	{
	}
}
