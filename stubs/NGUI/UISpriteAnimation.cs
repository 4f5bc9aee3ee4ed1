// Part of the small NGUI replacement written from the game's calls: UISpriteAnimation steps the
// UISprite on its object through the atlas sprites named namePrefix..., in name order. With no
// atlas, or one without such sprites, it does nothing.
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
	public int framesPerSecond = 30;
	public bool loop = true;

	float mDelta;
	int mIndex;
	bool mActive = true;

	public void Reset()
	{
		mActive = true;
		mIndex = 0;
		mDelta = 0f;
		List<string> frames = Frames();
		if (frames.Count > 0) GetComponent<UISprite>().spriteName = frames[0];
	}

	void Update()
	{
		if (!mActive || framesPerSecond <= 0) return;
		List<string> frames = Frames();
		if (frames.Count < 2) return;
		mDelta += Time.deltaTime;
		float rate = 1f / framesPerSecond;
		while (mActive && mDelta >= rate)
		{
			mDelta -= rate;
			if (++mIndex >= frames.Count)
			{
				mIndex = 0;
				mActive = loop;
			}
			if (mActive) GetComponent<UISprite>().spriteName = frames[mIndex];
		}
	}

	List<string> Frames()
	{
		List<string> frames = new List<string>();
		UISprite sprite = GetComponent<UISprite>();
		if (sprite == null || sprite.atlas == null) return frames;
		foreach (string name in sprite.atlas.spriteNames)
		{
			if (name.StartsWith(namePrefix ?? "", System.StringComparison.Ordinal)) frames.Add(name);
		}
		frames.Sort(System.StringComparer.Ordinal);
		return frames;
	}
}
