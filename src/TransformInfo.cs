/*
 * Serializable snapshot of a transform's world position and rotation, stored as Euler angles,
 * which can be saved and later applied back.
 */
using UnityEngine;

[System.Serializable]
public class TransformInfo {
	public Vector3 position;
	public Vector3 rotation;

	public void SaveInfo (Transform targetTransform) {
		position = targetTransform.position;
		rotation = targetTransform.transform.rotation.eulerAngles;
	}

	public void LoadInfo (Transform targetTransform) {
		targetTransform.position = position;
		targetTransform.transform.rotation = Quaternion.Euler(rotation);
	}
}
