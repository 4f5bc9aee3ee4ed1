// Part of the small NGUI replacement written from the game's calls: the widget base of labels,
// sprites and textures (color, alpha, depth). Nothing is drawn.
using UnityEngine;

public abstract class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}
