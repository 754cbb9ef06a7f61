/*
 * Creates GameObjects, either as an empty object carrying one new component or by instantiating a
 * prefab given directly or by Resources path, then parents and positions it and returns the object
 * or one of its components. The string overloads load with Resources.Load and hand off to the
 * Object overloads.
 */
using UnityEngine; 

public static class CreationHelper
{
	public static T SpawnScriptInstance<T>(Transform anchor) where T : Component
	{
		var go = new GameObject(typeof(T).ToString());
		go.transform.parent = anchor;
		return go.AddComponent<T>();
	}
	
	public static GameObject SpawnLocal(Object prefab, Transform anchor, Vector3 pos = new Vector3())
	{
		// A prefab that is not a GameObject makes this cast null and the next access throws; with
		// a null anchor the object stays at the root, where localPosition is the world position.
		var go = Object.Instantiate(prefab) as GameObject;
		if(anchor != null) 
			go.transform.parent = anchor;
		go.transform.localPosition = pos;
		return go;
	}

	public static GameObject SpawnLocal(string prefabPath, Transform anchor, Vector3 pos = new Vector3())
	{
		return SpawnLocal(Resources.Load(prefabPath), anchor, pos);
	}
	
	public static T SpawnLocal<T>(Object prefab, Transform anchor, Vector3 pos = new Vector3()) where T : Component
	{
		// Returns null when the spawned object has no T component.
		return SpawnLocal(prefab, anchor, pos).GetComponent<T>();
	}
	
	public static T SpawnLocal<T>(string prefabPath, Transform anchor, Vector3 pos = new Vector3()) where T : Component
	{
		return SpawnLocal(prefabPath, anchor, pos).GetComponent<T>();
	}

	public static T Spawn<T>(string prefabPath, Vector3 pos = new Vector3()) where T : Component
	{
		return Spawn<T>(Resources.Load(prefabPath), pos);
	}

	public static T Spawn<T>(Object prefab, Vector3 pos = new Vector3()) where T : Component
	{
		var go = Object.Instantiate(prefab) as GameObject;
		go.transform.position = pos;
		return go.GetComponent<T>();
	}
}
