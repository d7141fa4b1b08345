/*
 * Spawns the particle prefab from the named pool at this object's position and rotation every
 * spawnInterval seconds while the coroutine runs.
 */
using UnityEngine;
using System.Collections;

public class ReallySimpleParticleSpawner : MonoBehaviour {
	
	public string poolName;
	public float spawnInterval = 1f;
	public ParticleSystem prefab;
	
	void Start() {
		
		StartCoroutine(ParticleSpawner());		
	}
	
	IEnumerator ParticleSpawner() {
		while(true) {
			PathologicalGames.PoolManager.Pools[poolName].Spawn(prefab, transform.position, transform.rotation);
			yield return new WaitForSeconds(spawnInterval);
		}
	}
}
