using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Reuses inactive copies of each prefab; an object goes back to its pool by SetActive(false).
/// </summary>
public class PoolManager : MonoBehaviour {
	public GameObject[] prefabs;
	static PoolManager instance;
	static Dictionary<GameObject, List<GameObject>> pools = new Dictionary<GameObject, List<GameObject>>();

	void Awake(){
		instance = this;
		pools.Clear();
	}

	public static Transform Spawn(GameObject prefab, Vector3 pos){
		return Spawn(prefab, pos, prefab.transform.rotation);
	}

	/// <summary>
	/// Looks the prefab up by name among the pool's prefabs; an unknown name is reported and
	/// gives null.
	/// </summary>
	public static Transform Spawn(string prefabName, Vector3 pos, Quaternion rot){
		foreach (GameObject prefab in instance.prefabs){
			if (prefab.name == prefabName){
				return Spawn(prefab, pos, rot);
			}
		}
		Debug.LogError("Prefab not found in pool: " + prefabName);
		return null;
	}

	public static Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot){
		List<GameObject> pool;
		if (!pools.TryGetValue(prefab, out pool)){
			pool = new List<GameObject>();
			pools[prefab] = pool;
		}
		GameObject copia = pool.Find(g => g != null && !g.activeSelf);
		if (copia == null){
			copia = Instantiate(prefab);
			pool.Add(copia);
		}
		copia.transform.position = pos;
		copia.transform.rotation = rot;
		copia.SetActive(true);
		return copia.transform;
	}

	public static void RecicleAll(){
		foreach (List<GameObject> pool in pools.Values){
			foreach (GameObject copia in pool){
				if (copia != null){
					copia.SetActive(false);
				}
			}
		}
	}
}
