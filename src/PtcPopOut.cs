/*
 * Each time it is enabled, fills a mesh point with the player's equipped bullet model and kicks
 * its rigidbody with randomized force and torque.
 */
using UnityEngine;

public class PtcPopOut : MonoBehaviour {

	public Transform bulletMeshPoint;
	public Transform exploPoint;
	public Rigidbody bulletRigid;
	public float pow;
	public Vector3 torque;

	void OnEnable(){
		UpdateBullet();
		PopBullet();
	}
	
	void UpdateBullet(){
		UserData userData = DataClass.Instance.userData;
		
		GameObject bulletPrefab; 
		bulletPrefab = Resources.Load<GameObject>(ItemStatic.dict[userData.GetEquippedItemOf(DCItemType.Bullet)].playablePrefabPath);
		
		bulletMeshPoint.FillObject(bulletPrefab, false);
	}
	
	void PopBullet(){
		// Force and torque are scaled by 0.8 to 1.2, and the blast point jitters by up to 0.01 on
		// x and z.
		bulletRigid.AddExplosionForce(pow * Random.Range(0.8f, 1.2f), exploPoint.position + new Vector3(Random.Range(-0.01f,0.01f),0,Random.Range(-0.01f,0.01f)), 20f);
		bulletRigid.AddTorque(torque * Random.Range(0.8f , 1.2f));
	}
	
}
