/*
 * Spawns a randomly pitched audio copy at this position every spawnInterval seconds, without end,
 * from the SpawnPool on this object. When a music prefab is set, it also runs a one-off sequence
 * that spawns the music three times.
 */
using UnityEngine;
using System.Collections;
using System;

public class ReallySimpleAudioSpawner : MonoBehaviour {

	void Start() {
		pool = GetComponent<PathologicalGames.SpawnPool>();
		StartCoroutine(Spawner());		
		
		if(musicPrefab != null){
			StartCoroutine(MusicSpawner());
		}
	}
	
	IEnumerator MusicSpawner(){
		AudioSource sound = pool.Spawn(musicPrefab);
		
		// The first copy is despawned after 2 seconds; the next two are only stopped and are not
		// returned to the pool.
		yield return new WaitForSeconds(2);
		pool.Despawn(sound.transform);
		
		yield return new WaitForSeconds(1);
		
		sound = pool.Spawn(musicPrefab);
		yield return new WaitForSeconds(2);
		sound.Stop();
		
		yield return new WaitForSeconds(1);
		sound = pool.Spawn(musicPrefab);
		yield return new WaitForSeconds(2);
		sound.Stop();		
	}
	
	IEnumerator Spawner() {
		while(true) {
			var clone = pool.Spawn(prefab, transform.position, transform.rotation);
			clone.pitch = UnityEngine.Random.Range(0.7f, 1.4f);
			yield return new WaitForSeconds(spawnInterval);
		}
	}
	
	public float spawnInterval = 2f;
	public AudioSource prefab;
	public AudioSource musicPrefab;
	PathologicalGames.SpawnPool pool;
}
