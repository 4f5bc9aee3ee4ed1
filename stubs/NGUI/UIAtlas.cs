// Part of the small NGUI replacement written from the game's calls: UIAtlas, the sprite sheet a
// UISprite draws from. No atlas is shipped here (Resources.Load finds none), so it holds nothing.
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
}
