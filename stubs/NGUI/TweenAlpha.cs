// Part of the small NGUI replacement written from the game's calls: TweenAlpha fades the widget
// on its object, or, when it has none, every widget below it.
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void Sample(float f)
	{
		float a = from + (to - from) * f;
		UIWidget own = GetComponent<UIWidget>();
		if (own != null)
		{
			own.alpha = a;
			return;
		}
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>(true)) w.alpha = a;
	}
}
