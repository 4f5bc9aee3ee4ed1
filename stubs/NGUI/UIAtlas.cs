// Part of the small NGUI replacement written from the game's calls: UIAtlas, the sprite sheet a
// UISprite draws from; here only the names of its sprites.
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<string> spriteNames = new List<string>();
}
