/*
 * Button action that spawns prefabObj from a named PoolManager pool at this object's position, at
 * the parent's position or at the pool default. It parents the instance unless dontBeChild is set,
 * then resets its scale.
 */
using UnityEngine;
using PathologicalGames;

public class DCButtonToSpawn : DCButtonToAction {
	
	public enum PositionType { OwnerPos, ParentPos, Ignore }
	
	public string poolName;
	public GameObject prefabObj;
	public Transform parentTransform;
	public string parentTag;
	public PositionType positionType;
	public bool dontBeChild;
	public override void ButtonAct() {
		
		// The parent is resolved once and then cached: the tagged object if parentTag is set,
		// otherwise this transform; a tag with no object throws.
		if (parentTransform == null) {
			if (!string.IsNullOrEmpty(parentTag)) parentTransform = GameObject.FindGameObjectWithTag(parentTag).transform;
			else parentTransform = transform;
		}
		
		Transform spawned = null;
		
		switch (positionType) {
			
		case PositionType.OwnerPos:
			if (dontBeChild) {
			spawned = PoolManager.Pools[poolName].Spawn(prefabObj, transform.position, Quaternion.identity);

			} else {
			spawned = PoolManager.Pools[poolName].Spawn(prefabObj, transform.position, Quaternion.identity, parentTransform);
			}
			break;
			
		case PositionType.ParentPos:
			if (dontBeChild) {
			spawned = PoolManager.Pools[poolName].Spawn(prefabObj, parentTransform.position, Quaternion.identity);
			} else {
			spawned = PoolManager.Pools[poolName].Spawn(prefabObj, parentTransform.position, Quaternion.identity, parentTransform);
			}
			break;

		case PositionType.Ignore:
			if (dontBeChild) {
			spawned = PoolManager.Pools[poolName].Spawn(prefabObj);
			} else {
			spawned = PoolManager.Pools[poolName].Spawn(prefabObj, parentTransform);
			}
			break;
		}
		
		// Every spawned instance gets unit local scale, whatever scale the pooled instance or its
		// parent carried.
		spawned.localScale = Vector3.one;
	}

}
