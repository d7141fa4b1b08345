// Stands in for Pool Manager (Path-o-logical Games' object pooling): named pools that hand out
// instances of prefabs, reuse despawned ones, and tell the instances with the OnSpawned and
// OnDespawned messages.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace PathologicalGames
{
	public static class PoolManager
	{
		public static readonly SpawnPoolsDict Pools = new SpawnPoolsDict();
	}

	public class SpawnPoolsDict
	{
		private readonly Dictionary<string, SpawnPool> pools = new Dictionary<string, SpawnPool>();
		private readonly Dictionary<string, Action<SpawnPool>> onCreated = new Dictionary<string, Action<SpawnPool>>();

		public SpawnPool this[string poolName]
		{
			get
			{
				if (!ContainsKey(poolName)) throw new KeyNotFoundException("No SpawnPool named '" + poolName + "'");
				return pools[poolName];
			}
		}

		/// <summary>A pool whose object was destroyed (scene change) no longer counts.</summary>
		public bool ContainsKey(string poolName)
		{
			SpawnPool pool;
			if (!pools.TryGetValue(poolName, out pool)) return false;
			if (pool == null)
			{
				pools.Remove(poolName);
				return false;
			}
			return true;
		}

		/// <summary>Makes a GameObject "[poolName]Pool" holding a new SpawnPool.</summary>
		public SpawnPool Create(string poolName)
		{
			GameObject owner = new GameObject(poolName + "Pool");
			SpawnPool pool = owner.AddComponent<SpawnPool>();
			pool.poolName = poolName;
			Add(pool);
			return pool;
		}

		public void AddOnCreatedDelegate(string poolName, Action<SpawnPool> createdDelegate)
		{
			Action<SpawnPool> existing;
			onCreated.TryGetValue(poolName, out existing);
			onCreated[poolName] = existing + createdDelegate;
		}

		internal void Add(SpawnPool pool)
		{
			SpawnPool existing;
			if (ContainsKey(pool.poolName))
			{
				existing = pools[pool.poolName];
				if (existing != pool) Debug.LogWarning("A SpawnPool named '" + pool.poolName + "' already exists");
				return;
			}
			pools[pool.poolName] = pool;
			Action<SpawnPool> created;
			if (onCreated.TryGetValue(pool.poolName, out created) && created != null) created(pool);
		}

		internal void Remove(SpawnPool pool)
		{
			SpawnPool existing;
			if (pool.poolName != null && pools.TryGetValue(pool.poolName, out existing) && ReferenceEquals(existing, pool)) pools.Remove(pool.poolName);
		}
	}

	public class SpawnPool : MonoBehaviour
	{
		public string poolName = "";

		private readonly List<Transform> spawned = new List<Transform>();
		private readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
		private readonly Dictionary<Transform, List<Transform>> despawnedByPrefab = new Dictionary<Transform, List<Transform>>();

		/// <summary>Instances are kept under the pool's own transform.</summary>
		public Transform group
		{
			get { return transform; }
		}

		void Awake()
		{
			// A pool placed in a scene takes its name from its GameObject, less a trailing "Pool".
			if (string.IsNullOrEmpty(poolName))
			{
				poolName = gameObject.name;
				if (poolName.EndsWith("Pool")) poolName = poolName.Substring(0, poolName.Length - 4);
			}
			PoolManager.Pools.Add(this);
		}

		void OnDestroy()
		{
			PoolManager.Pools.Remove(this);
		}

		/// <summary>Like Instantiate(prefab): the prefab's position and rotation, kept under the pool.</summary>
		public Transform Spawn(Transform prefab)
		{
			return Spawn(prefab, prefab.position, prefab.rotation, group);
		}

		/// <summary>Like Instantiate(prefab, parent): the prefab's local position and rotation under parent.</summary>
		public Transform Spawn(Transform prefab, Transform parent)
		{
			Transform inst = Take(prefab, prefab.position, prefab.rotation);
			inst.SetParent(parent);
			inst.localPosition = prefab.localPosition;
			inst.localRotation = prefab.localRotation;
			return Activate(inst);
		}

		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
		{
			return Spawn(prefab, pos, rot, group);
		}

		/// <summary>World position and rotation, then parented keeping them.</summary>
		public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot, Transform parent)
		{
			Transform inst = Take(prefab, pos, rot);
			inst.position = pos;
			inst.rotation = rot;
			return Place(inst, parent);
		}

		public Transform Spawn(GameObject prefab)
		{
			return Spawn(prefab.transform);
		}

		public Transform Spawn(GameObject prefab, Transform parent)
		{
			return Spawn(prefab.transform, parent);
		}

		public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot)
		{
			return Spawn(prefab.transform, pos, rot);
		}

		public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot, Transform parent)
		{
			return Spawn(prefab.transform, pos, rot, parent);
		}

		/// <summary>A component prefab (AudioSource, ParticleSystem ...) gives back the same component of the instance.</summary>
		public T Spawn<T>(T prefab) where T : Component
		{
			return Spawn(prefab.transform).GetComponent<T>();
		}

		public T Spawn<T>(T prefab, Vector3 pos, Quaternion rot) where T : Component
		{
			return Spawn(prefab.transform, pos, rot).GetComponent<T>();
		}

		public bool IsSpawned(Transform instance)
		{
			return instance != null && spawned.Contains(instance);
		}

		public void Despawn(Transform instance)
		{
			Despawn(instance, group);
		}

		/// <summary>Despawns after seconds of game time (scaled), if still spawned then.</summary>
		public void Despawn(Transform instance, float seconds)
		{
			StartCoroutine(DespawnLater(instance, seconds));
		}

		public void Despawn(Transform instance, Transform parent)
		{
			if (!IsSpawned(instance))
			{
				Debug.LogWarning("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " is not spawned from this pool");
				return;
			}
			spawned.Remove(instance);
			Despawned(prefabOf[instance]).Add(instance);
			instance.gameObject.SendMessage("OnDespawned", this, SendMessageOptions.DontRequireReceiver);
			instance.SetParent(parent);
			instance.gameObject.SetActive(false);
		}

		private IEnumerator DespawnLater(Transform instance, float seconds)
		{
			yield return new WaitForSeconds(seconds);
			if (IsSpawned(instance)) Despawn(instance);
		}

		private List<Transform> Despawned(Transform prefab)
		{
			List<Transform> list;
			if (!despawnedByPrefab.TryGetValue(prefab, out list))
			{
				list = new List<Transform>();
				despawnedByPrefab[prefab] = list;
			}
			return list;
		}

		/// <summary>A despawned instance of the prefab, or a new one made at pos/rot.</summary>
		private Transform Take(Transform prefab, Vector3 pos, Quaternion rot)
		{
			List<Transform> despawned = Despawned(prefab);
			while (despawned.Count > 0)
			{
				Transform reused = despawned[despawned.Count - 1];
				despawned.RemoveAt(despawned.Count - 1);
				if (reused != null) return Track(reused);
				prefabOf.Remove(reused);
			}
			GameObject made = (GameObject)UnityEngine.Object.Instantiate(prefab.gameObject, pos, rot);
			prefabOf[made.transform] = prefab;
			return Track(made.transform);
		}

		private Transform Track(Transform instance)
		{
			spawned.Add(instance);
			return instance;
		}

		private Transform Place(Transform instance, Transform parent)
		{
			instance.SetParent(parent);
			return Activate(instance);
		}

		private Transform Activate(Transform instance)
		{
			instance.gameObject.SetActive(true);
			instance.gameObject.SendMessage("OnSpawned", this, SendMessageOptions.DontRequireReceiver);
			return instance;
		}
	}
}
