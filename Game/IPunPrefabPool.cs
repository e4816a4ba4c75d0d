/*
 * Pool contract pairing Instantiate by prefab id, position and rotation with Destroy of a
 * GameObject.
 */
using UnityEngine;

public interface IPunPrefabPool
{
	GameObject Instantiate(string prefabId, Vector3 position, Quaternion rotation);

	void Destroy(GameObject gameObject);
}
