/*
 * Launches pairs of clays from one of two pads found by tag. InitTarget must run first to fetch
 * the pads and set the height range by season. StartFire then runs a coroutine that picks a pad
 * and fires clay 0 and then clay 1 from it with short delays.
 */
using UnityEngine;
using System.Collections;

public class TargetLauncherControl : MonoBehaviour {
	public static TargetLauncherControl Instance;
	
	public Transform[] padObj;
    public Transform clayPref;

    private int minPos;
    private int maxPos;

    void Awake() {
        Instance = this;
    }

    void Start () {
	
	}
	
	void Update () {
	
	}

    public void InitTarget()
    {
		padObj = new Transform[2];
		padObj[0] = GameObject.FindGameObjectWithTag("pad_1").transform;
		padObj[1] = GameObject.FindGameObjectWithTag("pad_2").transform;
        minPos = 0;
        maxPos = this.GetLevelPosition();
    }
	
    public void StartFire (int count) {
        // count is not used; each call fires two clays.
        StartCoroutine (FireStep ());
	}

    public void StopFire()
    {
        this.StopAllCoroutines();
    }

    private IEnumerator FireStep()
    {
        int dir = 0;
        if (DataClass.Instance.GetStageType() == 2 ||
			DataClass.Instance.gameData.gameType == GameData.GameType.vsGame) {
            // The pad alternates every two shots: shot counts 0 and 1 use pad 0, 2 and 3 use pad
            // 1, and 4 and 5 use pad 0 again.
            dir = (DataClass.Instance.gameData.scoreboardList[0].shotCount / 2) % 2;
        } else {
            dir = (DataClass.Instance.gameData.currentShotCount / 2) % 2;
        }
		// The pad occupies slot 0 until clay 0 registers itself there in its Start.
		DataClass.Instance.gameData.currentTargetObj[0] = padObj[dir].gameObject;
		
        yield return new WaitForSeconds (0.5f);
		
		Fire (dir, 0);
		
		yield return new WaitForSeconds (0.4f);

		Fire (dir, 1);
	}

    private void Fire(int padIndex, int id)
    {
        // Integer Random.Range excludes maxPos, so season 1 (maxPos 3) gives heights 0 to 2.
        int pickY = Random.Range(this.minPos, this.maxPos);
        
        Transform clay = Instantiate(clayPref);
        clay.position = padObj[padIndex].position;
        clay.position = new Vector3(clay.position.x, clay.position.y + pickY, clay.position.z);
        
        Quaternion padRot = padObj[padIndex].rotation;
        // The clay body keeps only the pad's yaw; launches below height 3 tilt their anchor child
        // to the pad's full rotation.
        padRot.eulerAngles = new Vector3(0, padRot.eulerAngles.y, 0);
        clay.rotation = padRot;
        if (pickY < 3)
        {
            clay.Find("anchor").rotation = padObj[padIndex].rotation;
        }

        // Higher launch points get less initial lift: height 0 gives upSpeed 11, and height 2
        // gives 9.
        clay.GetComponent<TargetClayMove>().InitClay(id, 11 - pickY);
    }

    private int GetLevelPosition()
    {
		
		// Random battle mode uses the widest range regardless of season.
		if(DataClass.Instance.gameData.isRandomBattleMode) {
            return 9;
		}
		
        switch (DataClass.Instance.gameData.selectedSeason)
        {
            case 0:
                return 2;
            case 1:
                return 3;
            case 2:
                return 5;
            case 3:
                return 7;
            default:
                return 9;
        }
    }
}
