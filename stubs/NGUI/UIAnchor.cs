// Part of the small NGUI replacement written from the game's calls: UIAnchor keeps its offset
// (a field, since scripts set relativeOffset.y directly); nothing is laid out.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset = Vector2.zero;
}
