// Part of the small NGUI replacement written from the game's calls: UISpriteAnimation names the
// frames (namePrefix) a sprite steps through. No atlas is shipped here, so there are no frames to
// step through and the sprite keeps the name the scripts give it.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix = "";
	public int framesPerSecond = 30;
	public bool loop = true;

	public void Reset()
	{
	}
}
