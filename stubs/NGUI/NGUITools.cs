// Part of the small NGUI replacement written from the game's calls: NGUITools.RandomRange.
using UnityEngine;

public static class NGUITools
{
	// Both ends included.
	public static int RandomRange(int min, int max)
	{
		if (min >= max) return min;
		return Random.Range(min, max + 1);
	}
}
