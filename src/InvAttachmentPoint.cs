using UnityEngine;

/// <summary>
/// Attachment point -- an object that must be present on a model in order for the model viewer to be able to attach items to it.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach an instance of the specified prefab to this slot.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Attaching the same prefab again keeps the existing instance instead of recreating it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			// The previous instance is removed first, so passing null just clears the point.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform myTrans = transform;
				mChild = Instantiate(mPrefab, myTrans.position, myTrans.rotation) as GameObject;
				Transform t = mChild.transform;
				t.parent = myTrans;
				// After parenting, the local transform is reset so the item sits exactly on the
				// point at unit scale.
				t.localPosition = Vector3.zero;
				t.localRotation = Quaternion.identity;
				t.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
