// Part of the small NGUI replacement written from the game's calls: TweenScale changes
// transform.localScale from `from` to `to`.
using UnityEngine;

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	protected override void Sample(float f)
	{
		transform.localScale = Vector3.LerpUnclamped(from, to, f);
	}
}
