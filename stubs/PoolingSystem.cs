// Stand-in for the pooling asset the game uses (not its code): reuses inactive children of its own
// transform by name, else copies the prefab of that name from its list under its transform.
using UnityEngine;

public class PoolingSystem : MonoBehaviour
{
	public static PoolingSystem Instance;
	public GameObject[] prefabList;

	void Awake()
	{
		Instance = this;
	}

	public GameObject InstantiateAPS(string name, Vector3 position, Quaternion rotation)
	{
		GameObject obj = null;
		for (int i = 0; i < transform.childCount && obj == null; i++) {
			GameObject c = transform.GetChild(i).gameObject;
			if (!c.activeSelf && c.name == name) obj = c;
		}
		if (obj == null) {
			GameObject prefab = System.Array.Find(prefabList, p => p.name == name);
			obj = Instantiate(prefab, position, rotation) as GameObject;
			obj.name = name;
			obj.transform.parent = transform;
		}
		obj.transform.position = position;
		obj.transform.rotation = rotation;
		obj.SetActive(true);
		return obj;
	}
}

public static class PoolingSystemExtensions
{
	/// <summary>An object under a PoolingSystem goes back to it; any other is destroyed.</summary>
	public static void DestroyAPS(this GameObject obj)
	{
		if (obj.transform.parent != null && obj.transform.parent.GetComponent<PoolingSystem>() != null) {
			obj.SetActive(false);
		} else {
			Object.Destroy(obj);
		}
	}
}
