// Part of the small NGUI replacement written from the game's calls: UIFont, the font a UILabel
// names. Nothing is drawn, so it holds nothing.
using UnityEngine;

public class UIFont : MonoBehaviour
{
}
