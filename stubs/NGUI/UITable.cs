// Part of the small NGUI replacement written from the game's calls: UITable. When repositionNow
// is set, its next Update stacks the active children downward in child order, each one as tall
// as the widgets under it reach (a widget's size is its scale, centred on its position, as in
// NGUI 2). Each child keeps its x and z.
using System.Collections.Generic;
using UnityEngine;

public class UITable : MonoBehaviour
{
	public bool repositionNow;

	void Update()
	{
		if (!repositionNow) return;
		repositionNow = false;

		float top = 0f;
		Transform myTrans = transform;
		for (int i = 0; i < myTrans.childCount; ++i)
		{
			Transform t = myTrans.GetChild(i);
			if (!t.gameObject.activeSelf) continue;
			float min = 0f;
			float max = 0f;
			bool any = false;
			Extent(t, 0f, t.localScale.y, ref min, ref max, ref any);
			Vector3 p = t.localPosition;
			t.localPosition = new Vector3(p.x, top - max, p.z);
			top -= max - min;
		}
	}

	// Vertical reach of the active widgets at and below t, measured from the child's origin
	// (offset), in the table's space (scale is t's scale there).
	static void Extent(Transform t, float offset, float scale, ref float min, ref float max, ref bool any)
	{
		if (!t.gameObject.activeSelf) return;
		if (t.gameObject.GetComponents<UIWidget>().Length > 0)
		{
			float half = System.Math.Abs(scale) * 0.5f;
			if (!any || offset - half < min) min = offset - half;
			if (!any || offset + half > max) max = offset + half;
			any = true;
		}
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform c = t.GetChild(i);
			Extent(c, offset + c.localPosition.y * scale, scale * c.localScale.y, ref min, ref max, ref any);
		}
	}
}
