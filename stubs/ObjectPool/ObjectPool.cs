// Stand-in for the community ObjectPool.cs: pools of deactivated component instances, one per prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPool
{
	// prefab -> its recycled instances, waiting inactive
	internal static Dictionary<Component, List<Component>> pools = new Dictionary<Component, List<Component>>();
	// object spawned from a pool -> (prefab, the instance's component of the prefab's type)
	internal static Dictionary<GameObject, KeyValuePair<Component, Component>> spawned = new Dictionary<GameObject, KeyValuePair<Component, Component>>();

	public static void CreatePool<T>(T prefab) where T : Component
	{
		if (!pools.ContainsKey(prefab))
			pools[prefab] = new List<Component>();
	}

	public static T Spawn<T>(T prefab) where T : Component
	{
		return Spawn(prefab, prefab.transform.position);
	}

	public static T Spawn<T>(T prefab, Vector3 position) where T : Component
	{
		Quaternion rotation = prefab.transform.rotation;
		List<Component> pool;
		if (!pools.TryGetValue(prefab, out pool))
			return (T)Object.Instantiate(prefab, position, rotation);
		Component obj = null;
		// Instances destroyed since they were recycled (a level load) are dropped.
		while (obj == null && pool.Count > 0)
		{
			obj = pool[pool.Count - 1];
			pool.RemoveAt(pool.Count - 1);
		}
		if (obj != null)
		{
			obj.transform.position = position;
			obj.transform.rotation = rotation;
			obj.gameObject.SetActive(true);
		}
		else
		{
			obj = (T)Object.Instantiate(prefab, position, rotation);
			spawned[obj.gameObject] = new KeyValuePair<Component, Component>(prefab, obj);
		}
		return (T)obj;
	}
}

public static class ObjectPoolExtensions
{
	// Back into its prefab's pool, inactive; an object that no pool spawned is destroyed.
	public static void Recycle<T>(this T obj) where T : Component
	{
		KeyValuePair<Component, Component> entry;
		if (!ObjectPool.spawned.TryGetValue(obj.gameObject, out entry))
		{
			Object.Destroy(obj.gameObject);
			return;
		}
		List<Component> pool = ObjectPool.pools[entry.Key];
		if (!pool.Contains(entry.Value))
			pool.Add(entry.Value);
		obj.gameObject.SetActive(false);
	}
}
