/*
 * Spawns pooled prefabs in bursts at random points inside a box collider. The gap between bursts
 * and the burst size are both read from curves, sampled at the time since the start delay ended.
 * Update waits for the scheduled time, schedules the next burst, then spawns.
 */
using UnityEngine;

public class SpawnInCollider : MonoBehaviour 
{
	public BoxCollider areaCollider;
	
	public string poolName;
	public GameObject[] spawnPrefab;
	public AnimationCurve spawnInterval;
	public float spawnIntervalRandomRange;
	public float startDelay;
	public AnimationCurve spawnCount;
	public int spawnCountRandomRange;
	public bool rotateToOutter;
	
	
	float startTime;
	float nextSpawnTime;
	
	void OnEnable()
	{
		startTime = Time.time;
		nextSpawnTime = startTime + startDelay;
	}
	
	float GetNextSpawnTime()
	{
		// The gap is the curve value plus a random offset between -range and +range, clamped to
		// 0–10 seconds; e.g. a curve value of 2 with range 0.5 gives 1.5 to 2.5 seconds.
		return Time.time + Mathf.Clamp(spawnInterval.Evaluate(Time.time - startTime - startDelay) + Random.Range(-spawnIntervalRandomRange, spawnIntervalRandomRange), 0, 10);
	}
	
	void Spawn()
	{
		int spawnCountInt = Mathf.FloorToInt(spawnCount.Evaluate(Time.time - startTime - startDelay));
		// A negative curve value skips the burst before any random offset is applied.
		if(spawnCountInt < 0)
		{
			return;
		}
		
		// Integer Random.Range excludes its upper bound, so the offset runs from -range to
		// range-1; e.g. count 3 with range 2 gives 1 to 4, then it is clamped to 0–1000.
		spawnCountInt = Mathf.Clamp(spawnCountInt + Random.Range(-spawnCountRandomRange, spawnCountRandomRange), 0, 1000);
		for(int i=0; i<spawnCountInt; i++)
		{
			Transform spawned = PoolManagerUtility.Spawn(poolName, spawnPrefab[Random.Range(0, spawnPrefab.Length)], 
				DCUtility.getRandomPosFromCollider(areaCollider), Quaternion.identity);
			
			if(rotateToOutter)
			{
				spawned.localEulerAngles = new Vector3(0, 0, transform.AngleToTarget2D(spawned));
			}
		}
	}
	
	void Update () 
	{
		// At most one burst fires per frame, and the next time is set before spawning.
		if(Time.time > nextSpawnTime)
		{
			nextSpawnTime = GetNextSpawnTime();
			Spawn();
		}	
	}
}
