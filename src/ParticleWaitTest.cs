/*
 * Loops forever over three spawns from the named pool, each at the prefab's position and rotation.
 * The first particle system is spawned and left to finish. The second is despawned after two
 * seconds. The third is spawned two seconds later and is not despawned by this loop.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

/// <summary>
/// Regression test used for when Particle Emmitters were being killed prematurely
/// by the component used to ensure particle systems were spawnable only once.  It
/// required that they be alive to complete, so it has a check and does not let 
/// another system spawn while it is alive.
/// 
/// See item: http://www.pathfindergames.com/forum/viewtopic.php?f=6&t=1243
/// </summary>
public class ParticleWaitTest : MonoBehaviour
{
	public string particlesPoolName;
	public ParticleSystem particleSystemPrefab;
	public float spawnInterval = 0.25f;
	
	
	IEnumerator Start() 
	{
		SpawnPool particlesPool = PoolManager.Pools[particlesPoolName];
		ParticleSystem prefab = particleSystemPrefab;
		Vector3 prefabPos = particleSystemPrefab.transform.position;
		Quaternion prefabRot = particleSystemPrefab.transform.rotation;
		
		while(true)
		{
			yield return new WaitForSeconds(spawnInterval);
			ParticleSystem emitter = particlesPool.Spawn(prefab, prefabPos, prefabRot);
			
			// IsAlive(true) also checks child systems; polling every 3 seconds means the next step
			// can trail the real finish by up to 3 seconds.
			while (emitter.IsAlive(true))
			{
				yield return new WaitForSeconds(3);
			}
			
			// Below demonstrates the fix. Without the fix, this loop should reveal
			// particle systems that are killed while still active.
			ParticleSystem inst = particlesPool.Spawn(prefab, prefabPos, prefabRot);
			// The second argument delays this despawn by 2 seconds.
			particlesPool.Despawn(inst.transform, 2);
			yield return new WaitForSeconds(2);
			particlesPool.Spawn(prefab, prefabPos, prefabRot);
		}
	}
}
