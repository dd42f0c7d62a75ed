/*
 * Keeps one instance of a prefab as a child of this transform and replaces it when a different
 * prefab is attached.
 */
using UnityEngine;

/// <summary>
/// Item attachment script.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;
	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach the specified prefab.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again returns the existing child untouched, while null only
		// removes the current child.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;

				Transform c = mChild.transform;
				c.parent = t;
				// The local values are reset after parenting so the child sits exactly on this
				// point.
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
