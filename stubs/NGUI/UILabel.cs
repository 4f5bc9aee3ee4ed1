// Part of the small NGUI replacement written from the game's calls: UILabel keeps its text and
// layout settings.
public class UILabel : UIWidget
{
	public UIFont font;
	public int lineWidth;
	public int maxLineCount;
	public bool shrinkToFit;

	[UnityEngine.SerializeField] string mText = "";

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; }
	}
}
