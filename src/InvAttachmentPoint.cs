using UnityEngine;

/// <summary>
/// Attachment points allow specific pieces of armor to be attached to the character.
/// Attach this script to multiple points on characters that require attachments, such as legs, torso, arms, etc.
/// </summary>

[AddComponentMenu("NGUI/Examples/Item Attachment Point")]
public class InvAttachmentPoint : MonoBehaviour
{
	public InvBaseItem.Slot slot;

	GameObject mPrefab;
	GameObject mChild;

	/// <summary>
	/// Attach a new GameObject this attachment point. Returns the instantiated child.
	/// </summary>

	public GameObject Attach (GameObject prefab)
	{
		// Passing the same prefab again keeps the current child. A different prefab destroys the
		// old child first, and null leaves nothing attached.
		if (mPrefab != prefab)
		{
			mPrefab = prefab;

			if (mChild != null) Destroy(mChild);

			if (mPrefab != null)
			{
				Transform t = transform;
				mChild = Instantiate(mPrefab, t.position, t.rotation) as GameObject;

				// Parenting the child and resetting its local transform makes it follow this point
				// exactly, whatever the prefab's own position, rotation or scale.
				Transform c = mChild.transform;
				c.parent = t;
				c.localPosition = Vector3.zero;
				c.localRotation = Quaternion.identity;
				c.localScale = Vector3.one;
			}
		}
		return mChild;
	}
}
