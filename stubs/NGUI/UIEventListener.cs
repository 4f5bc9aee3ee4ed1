// Part of the small NGUI replacement written from the game's calls: UIEventListener.
// A tap is the OnClick message, which reaches every MonoBehaviour of the tapped object.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	// Handlers belong to the live object, as in Unity, where delegates are not serialized.
	[System.NonSerialized] public VoidDelegate onClick;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}
}
