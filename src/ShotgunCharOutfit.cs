/*
 * Dresses a character model with the equipped shotgun and its shells. UpdateOutfit builds the gun
 * from two prefabs and the shells from one prefab placed four times, then hides the shells until
 * SetBulletDisplay picks a state. GunFire, PopOutBullet and SoundPop play sounds and spawn effects
 * at the points found or assigned here. GunFire relies on firePoint, which only UpdateOutfit sets.
 */
using UnityEngine;

public class ShotgunCharOutfit : CharOutfit {

    public Transform gunBodyPoint;
    public Transform gunBarrelPoint;

    // bullet support
    public bool useBullet;
    public Transform gunBulletPoint1;
    public Transform gunBulletPoint2;
    public Transform placeBulletPoint1;
    public Transform placeBulletPoint2;

    public GameObject popOutBulletPrefab;

    public GameObject gunFireFxPrefab;

    /// <summary>
    /// The child named "firePoint" of the barrel instance; it stays unset until a shotgun is
    /// equipped and UpdateOutfit has run.
    /// </summary>
    Transform firePoint;

    public override void UpdateOutfit()
    {
        UserData userData = DataClass.Instance.userData;
        string gunName = userData.GetEquippedItemOf(DCItemType.Shotgun);
        string bulletName = userData.GetEquippedItemOf(DCItemType.Bullet);

        if (!string.IsNullOrEmpty(gunName))
        {
            // The gun comes from two prefabs, body and barrel, both looked up on the item's static
            // data, so the name must be a key of ItemStatic.dict.
            var gunBodyPrefab = Resources.Load<GameObject>(ItemStatic.dict[gunName].playablePrefabPath);
            gunBodyPoint.FillObject(gunBodyPrefab);
            var gunBarrelPrefab = Resources.Load<GameObject>(ItemStatic.dict[gunName].playablePrefab2Path);
            firePoint = gunBarrelPoint.FillObject(gunBarrelPrefab).Find("firePoint");
        }
        if (!string.IsNullOrEmpty(bulletName) && useBullet)
        {
            // One bullet prefab fills two shells in the gun and two placed shells.
            gunBulletPoint1.FillObject(Resources.Load<GameObject>(ItemStatic.dict[bulletName].playablePrefabPath));
            gunBulletPoint2.FillObject(Resources.Load<GameObject>(ItemStatic.dict[bulletName].playablePrefabPath));
            placeBulletPoint1.FillObject(Resources.Load<GameObject>(ItemStatic.dict[bulletName].playablePrefabPath));
            placeBulletPoint2.FillObject(Resources.Load<GameObject>(ItemStatic.dict[bulletName].playablePrefabPath));
        }

        // Starts with every shell hidden, since -1 falls through to the default case.
        SetBulletDisplay(-1);
        
        // The base update runs after this class's parts are in place.
        base.UpdateOutfit();
    }

    public void GunFire()
    {
        DCUtility.soundPopAtOrigin("skeetShot");
        Instantiate(gunFireFxPrefab, firePoint.position, firePoint.rotation);
    }

    public void SoundPop(string soundName)
    {
        DCUtility.soundPopAtOrigin(soundName);
    }

    public void PopOutBullet()
    {
        // Spawns two loose, unparented shells at the positions and rotations of the placed shells.
        Instantiate(popOutBulletPrefab, placeBulletPoint1.position, placeBulletPoint1.rotation);
        Instantiate(popOutBulletPrefab, placeBulletPoint2.position, placeBulletPoint2.rotation);
    }

    public void SetBulletDisplay(int num)
    {
        if (!useBullet)
            return;


        // State 0 shows both shells in the gun; 1 shows the first shell placed and the second in
        // the gun; 2 shows the first in the gun and the first placed; 3 shows both placed. Any
        // other number hides all four.
        switch (num)
        {
            case 0:
                gunBulletPoint1.gameObject.SetActive(true);
                gunBulletPoint2.gameObject.SetActive(true);
                placeBulletPoint1.gameObject.SetActive(false);
                placeBulletPoint2.gameObject.SetActive(false);
                break;
            case 1:
                gunBulletPoint1.gameObject.SetActive(false);
                gunBulletPoint2.gameObject.SetActive(true);
                placeBulletPoint1.gameObject.SetActive(true);
                placeBulletPoint2.gameObject.SetActive(false);
                break;
            case 2:
                gunBulletPoint1.gameObject.SetActive(true);
                gunBulletPoint2.gameObject.SetActive(false);
                placeBulletPoint1.gameObject.SetActive(true);
                placeBulletPoint2.gameObject.SetActive(false);
                break;
            case 3:
                gunBulletPoint1.gameObject.SetActive(false);
                gunBulletPoint2.gameObject.SetActive(false);
                placeBulletPoint1.gameObject.SetActive(true);
                placeBulletPoint2.gameObject.SetActive(true);
                break;
            default:
                // none
                gunBulletPoint1.gameObject.SetActive(false);
                gunBulletPoint2.gameObject.SetActive(false);
                placeBulletPoint1.gameObject.SetActive(false);
                placeBulletPoint2.gameObject.SetActive(false);
                break;
        }
    }
}
