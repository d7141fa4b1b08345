/*
 * Switches between two sets of particle rate objects: the start set is active on enable, and the
 * quit set becomes active when DelayedQuit runs, before the base despawn logic.
 */
using UnityEngine;

public class DCParticleDelayedDespawn : DCDelayedDespawn
{
	public DCParticleRateAnim[] startRate;
	public DCParticleRateAnim[] quitRate;
	
	void OnEnable()
	{
		foreach(DCParticleRateAnim c in startRate)
		{
			c.gameObject.SetActive(true);
		}
		foreach(DCParticleRateAnim c in quitRate)
		{
			c.gameObject.SetActive(false);
		}
	}
	
	public override void DelayedQuit(string poolName, float time)
	{
		foreach(DCParticleRateAnim c in startRate)
		{
			c.gameObject.SetActive(false);
		}
		foreach(DCParticleRateAnim c in quitRate)
		{
			c.gameObject.SetActive(true);
		}

		base.DelayedQuit(poolName, time);
	}
}
