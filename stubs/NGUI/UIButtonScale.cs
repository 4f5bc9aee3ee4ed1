// Part of the small NGUI replacement written from the game's calls: UIButtonScale, the press
// effect of a button. The scripts only enable and disable it; nothing is pressed here.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
}
