/*
 * After a delay, runs a coroutine that spawns random entities from a named pool at random points
 * in a box collider. Items come one at a time with a fixed gap, and the batch repeats repeatCount
 * times with a pause between batches.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class SpawnInterval : MonoBehaviour {
	
	public int numOfItem;
	public float startDelay;
	public float intervalOfSpawn;
	public int repeatCount;
	public float repeatInterval;
	public BoxCollider spawnArea;
	
	public GameObject[] spawnEntity;
	public string spawnPoolName;
	
	void OnEnable()
	{
		// Enables within the first half second after startup do not start spawning.
		if(Time.time < 0.5f)
		{
			return;
		}
		
		// Stops any earlier run so that re-enabling restarts the sequence instead of running a
		// second one in parallel.
		StopAllCoroutines();
		
		StartCoroutine(SpawnUpdate());
	}
	
	void OnDisable()
	{
		StopAllCoroutines();
	}
	
	IEnumerator SpawnUpdate()
	{
		yield return null;
		
		yield return new WaitForSeconds(startDelay);
		
		for(int r=0; r<repeatCount; r++)
		{
			for(int i=0; i<numOfItem; i++)
			{
				Vector3 spawnPos = DCUtility.getRandomPosFromCollider(spawnArea);
						
				PoolManager.Pools[spawnPoolName].Spawn(spawnEntity[Random.Range(0, spawnEntity.Length)], spawnPos, Quaternion.identity);

				yield return new WaitForSeconds(intervalOfSpawn);
			}
			
			// The last batch is not followed by a pause.
			if(r < (repeatCount -1))
			{
				yield return new WaitForSeconds(repeatInterval);
			}
		}
	}
}
