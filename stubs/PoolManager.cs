// Plain stand-in for the PathologicalGames pool manager: named pools that reuse the instances of
// their prefabs, the one despawned longest ago first, and make new ones when none is free.
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	/// <summary>
	/// Pools are kept by name; Take hands back despawned instances oldest first, skipping any
	/// reactivated, else clones the prefab.
	/// </summary>
	public static class PoolManager
	{
		public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool> ();
	}

	public class SpawnPool
	{
		public Dictionary<string, Transform> prefabs = new Dictionary<string, Transform> ();
		Dictionary<string, Queue<Transform>> despawned = new Dictionary<string, Queue<Transform>> ();
		Dictionary<Transform, string> made = new Dictionary<Transform, string> ();

		public Transform Spawn (string name)
		{
			return Spawn (name, null);
		}

		public Transform Spawn (string name, Transform parent)
		{
			Transform instance = Take (name);
			instance.parent = parent;
			instance.gameObject.SetActive (true);
			return instance;
		}

		/// <summary>
		/// Ignores the rotation, unlike PoolManager, which applies it.
		/// </summary>
		public Transform Spawn (string name, Vector3 position, Quaternion rotation)
		{
			Transform instance = Take (name);
			instance.parent = null;
			instance.position = position;
			instance.gameObject.SetActive (true);
			return instance;
		}

		public void Despawn (Transform instance)
		{
			instance.gameObject.SetActive (false);
			instance.parent = null;
			if (made.TryGetValue (instance, out string name))
				despawned [name].Enqueue (instance);
		}

		Transform Take (string name)
		{
			if (!despawned.TryGetValue (name, out Queue<Transform> queue))
				despawned [name] = queue = new Queue<Transform> ();
			while (queue.Count > 0) {
				Transform instance = queue.Dequeue ();
				if (!instance.gameObject.activeSelf)
					return instance;
			}
			Transform created = ((GameObject) Object.Instantiate (prefabs [name].gameObject)).transform;
			made [created] = name;
			return created;
		}
	}
}
