using UnityEngine;

/// <summary>
/// Example script showing how it's possible to attach items to attachment points.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach a new item, destroying the existing one if necessary.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the current child and returns it.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;
			// Passing null removes the current model without creating a new one.
			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				// Instantiate the new geometry
				var t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;
				var ct = mChild.transform;

				// Attach it to this object
				ct.parent = t;
				// Resetting the local transform snaps the model onto the attachment point with the
				// point's orientation and its own unit scale.
				ct.localPosition = Vector3.zero;
				ct.localRotation = Quaternion.identity;
				ct.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
