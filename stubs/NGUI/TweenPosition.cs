// Part of the small NGUI replacement written from the game's calls: TweenPosition moves
// transform.localPosition from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float f)
	{
		transform.localPosition = Vector3.LerpUnclamped(from, to, f);
	}
}
