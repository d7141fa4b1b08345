/*
 * Runs the versus-match room and battle flow from a single kept instance. EnterRoom saves user
 * data, looks for a room, then either creates one as team "A" and follows with CreateBattle, or
 * joins one as team "B". roomName and teamType, set along that path, build the "/battle/..." paths
 * that BattleReady, BattlePing and UpdateBattleScore use, and the Remove methods clear them. The
 * request methods build an update dictionary keyed by path, start a timeout coroutine, stop it,
 * and then call their callback. After BattleReady sets pingNumber to 1, Update pings every 1.5
 * seconds and switches the match to a bot rival when its timers run out.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class FirebaseDBManager: MonoBehaviour {

	/// <summary>
	/// Set by the first instance to wake. Any later copy destroys its own GameObject in Awake.
	/// </summary>
	public static FirebaseDBManager Instance;
    /// <summary>
    /// Path of the current room, e.g. "/room/air/room_" plus the creator's id after CreateRoom.
    /// Battle paths prefix it with "/battle/". BattlePing and UpdateBattleScore fail early while it
    /// is empty.
    /// </summary>
    public string roomName;
	bool isRoom = false;
    /// <summary>
    /// Passed to JoinRoom as joinID, and used as the user id by the parameterless LoadUserData.
    /// </summary>
    public string vsPlayerID;
    /// <summary>
    /// "A" for the room creator, "B" for a joiner, and empty after a failed EnterRoom. It becomes a
    /// segment of the battle path and decides what RemoveRoomPart and RemoveBattlePart remove.
    /// </summary>
    public string teamType;
	public DCAction<string> OnVSPlayerChange;


	public string battleName;
	bool isBattle = false;
    /// <summary>
    /// Scores reported in the current battle. It is allocated in SettingDB and emptied by
    /// BattleReady, and UpdateBattleScore appends to it and encodes the whole list each time.
    /// </summary>
    List<float> scoreList;

    /// <summary>
    /// 0 means no ping loop. BattleReady sets it to 1, and each BattlePing increments it before
    /// placing it at the isReady path, so it also counts pings. Update runs the loop only while it
    /// is positive.
    /// </summary>
    public int pingNumber;
    /// <summary>
    /// Seconds advanced by Update during the ping loop: pingTime schedules the next ping,
    /// pingReceiveTime counts time since the last answered ping, and shootingTime counts total time
    /// in the loop.
    /// </summary>
    float pingTime;
    float pingReceiveTime;
    float shootingTime;
    int scoreCount;

	void Awake() {
		// The first instance claims Instance and allocates scoreList, so scoreList exists only on
		// the kept instance.
		if (Instance == null) {
			Instance = this;
			SettingDB ();
		} else {
			GameObject.Destroy (this.gameObject);
		}
	}

    // Use this for initialization
    void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // Both conditions are needed: the match must be marked ready, and BattleReady must have
        // armed pingNumber. Setting pingNumber to 0 stops this block.
        if(DataClass.Instance.gameData.isVSReady && pingNumber > 0)
        {
            
            pingTime += Time.deltaTime;
            pingReceiveTime += Time.deltaTime;
            shootingTime += Time.deltaTime;

            // A ping goes out roughly every 1.5 seconds; an answered ping (state 2) resets the
            // receive timer.
            if (pingTime > 1.5f)
            {
                pingTime = 0;
                BattlePing((int state) => { if (state == 2) pingReceiveTime = 0; });
                                    
            }

            // Fallback to a bot rival after 5 seconds without an answered ping or 14 seconds of
            // shootingTime. Clearing isVSReady, pingNumber and the timers makes this branch run
            // only once per battle.
            if(pingReceiveTime > 5f || shootingTime > 14f)
            {
                DataClass.Instance.gameData.isVSReady = false;
                pingNumber = 0;
                pingReceiveTime = 0;
                shootingTime = 0;
                DataClass.Instance.gameData.vsPlayerData.isBot = true;
                // AirPistol reuses the air gun rival object. A mode not listed here starts no
                // simulation object but is still marked as a bot match.
                switch (DataClass.Instance.gameData.selectedGameMode)
                {
                    case (DCGameMode.AirGun):
                        GameObjectProvider.Instance.StartupObject("simulation-airgunRivalVS");
                        break;

                    case (DCGameMode.ShotGun):
                        GameObjectProvider.Instance.StartupObject("simulation-shotgunRivalVS");
                        break;

                    case (DCGameMode.AirPistol):
                        GameObjectProvider.Instance.StartupObject("simulation-airgunRivalVS");
                        break;
                }


            }

        }
	}

    /// <summary>
    /// Called only from Awake, and only on the instance that is kept.
    /// </summary>
    private void SettingDB()
    {
        scoreList = new List<float>();
    }

    /// <summary>
    /// 배틀에 맞는 방을 만들고 방의 여부로 파티를 구분하여 배틀룸에 들어갑니다(방장은 A, B는 B로 방에 접속시킵니다)
    /// </summary>
	public void EnterRoom(Action<string> callback = null) {
		GameData gd = DataClass.Instance.gameData;
		// Order matters: user data must be saved before the room search, and the room is created
		// or joined only after that. The callback receives teamType in every outcome.
		this.SaveUserData((bool success) => {
            // Cleared first so that a failure at any later step reports an empty team.
            teamType = string.Empty;
			if (success) {
				this.CheckRoom((string roomID) => {
					if (string.IsNullOrEmpty(roomID)) {
						this.CreateRoom(gd.playerData.id, (bool success1) => {
							if (success1) {
                                teamType = "A";
								// CreateBattle must follow CreateRoom because the battle path is
								// built from the roomName that CreateRoom has just set.
								this.CreateBattle(gd.playerData.id);
							}
							if (callback != null) {
								callback(teamType);
							}
						});
					} else {
                        // vsPlayerID goes into the first id slot of RoomInfo, the slot where
                        // CreateRoom puts the creator's own id.
                        this.JoinRoom(roomID, gd.playerData.id, vsPlayerID, (bool success1) => {
							Debug.Log("JoinRoom_success1:" + success1);
							if (success1) {
                                teamType = "B";
                            }
							if (callback != null) {
								callback(teamType);
							}
						});
					}
				});
			} else {
				if (callback != null) {
					callback(teamType);
				}
			}
		});
	}
    /// <summary>
    /// 방장일 경우 방을 삭제하고 유저 정보를 삭제
    /// </summary>
	public void RemoveRoomPart() {
		// Needs a non-null teamType. EnterRoom always sets it, at least to empty, and an empty
		// value matches neither branch, so nothing is removed.
		if (teamType.Equals ("A")) {
			// The creator removes the room first and then removes its user entry only if that
			// succeeds. A joiner removes just its user entry.
			RemoveRoom ((bool success) => {
				if (success) {
					RemoveUserData ((bool success1) => {
						if(success1) {

						}
					});
				}
			});
		} else if(teamType.Equals ("B")) {
			RemoveUserData ((bool success1) => {
				if(success1) {
					
				}
			});	
		}
	}
    /// <summary>
    /// 방장일 경우 배틀룸을 삭제하고 유저 정보를 삭제
    /// </summary>

    public void RemoveBattlePart()
    {
        // Zeroing pingNumber stops the Update ping loop for both teams. Only team A removes the
        // battle and clears both stored room names.
        pingNumber = 0;
        if (teamType.Equals("A"))
        {
            RemoveBattle((bool success) => {
                if (success)
                {
                    roomName = string.Empty;
                    DataClass.Instance.userData.roomName = string.Empty;
                }
            });
        }
    }

    /// <summary>
    /// Points roomName at the given path so that RemoveBattle targets "/battle/" plus that path for
    /// either team. On success it clears roomName and the saved room name.
    /// </summary>
    public void RemoveBattlePart(string path)
    {
        //바로전 경로를 기억했다가 예기치않던 상황에서 경로가 계속 남아 dso를 지속적으로 조회하는 버그 제거
        roomName = path;
        RemoveBattle((bool success) => {
            if (success)
            {
                roomName = string.Empty;
                DataClass.Instance.userData.roomName = string.Empty;

            }
        });
    }

    /// <summary>
    /// 네트워크 체크
    /// </summary>
    public bool CheckNetwork() {
        return true;
    }

    /// <summary>
    /// Timeout for data requests, after which DelayBooleanData reports false and DelayStringData
    /// reports an empty string.
    /// </summary>
    private float delayTime = 5.0f;
    /// <summary>
    /// Timeout for BattlePing, after which DelayIntPing reports state 1.
    /// </summary>
    private float delayPingTime = 3.0f;
    /// <summary>
    /// Each request keeps its running timeout here so that it can stop it. A new request overwrites
    /// the previous handle.
    /// </summary>
    IEnumerator coroutingData;
    IEnumerator coroutingPing;
    IEnumerator DelayBooleanData(Action<bool> callback)
    {
        yield return new WaitForSeconds(delayTime);
        if (callback != null)
        {
            callback(false);
        }
        // Clears the handle once the timeout has fired.
        coroutingData = null;
    }
    IEnumerator DelayStringData(Action<string> callback)
    {
        yield return new WaitForSeconds(delayTime);
        if (callback != null)
        {
            callback(string.Empty);
        }
        coroutingData = null;
    }

    /// <summary>
    /// 유저 정보를 저장합니다.
    /// </summary>
    public void SaveUserData(Action<bool> callback = null) {

		if (!CheckNetwork ()) {
			if (callback != null) {
				callback (false);
			}
		}
		else
		{
			GameData gd = DataClass.Instance.gameData;
			UserData ud = DataClass.Instance.userData;

            // The timeout stands until the request answers; answering stops it, so the callback
            // runs once.
            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            // Uses the user's equipped list when it exists and falls back to the player's list.
            // Either way the list is joined into one comma-separated string.
            var equip = ud.equippedItemList != null ? GetEquipListToString(ud.equippedItemList) : GetEquipListToString(gd.playerData.equippedItemList);
            var flagCode = SettingData.Instance.nationFlagCode;
            UserInfo userInfo = new UserInfo(gd.playerData.name, gd.playerData.avatarURL, equip, flagCode);
            var childUpdates = new Dictionary<string, object>();
            // One entry keyed "/user/" plus the player id, holding the UserInfo fields.
            childUpdates["/user/" + gd.playerData.id] = userInfo.ToDictionary();
            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }
		}
	}
    /// <summary>
    /// 방 소속 변수 체크를 위한 room 방을 조회합니다.
    /// </summary>
	public void CheckRoom(Action<string> callback = null) {
        if (!CheckNetwork())
        {
            if (callback != null) {
				callback (string.Empty);
			}
        }
        else
        {
            // Reports an empty room id, which makes EnterRoom take its CreateRoom branch.
            coroutingData = DelayStringData(callback);
            StartCoroutine(coroutingData);

            // ShotGun searches "/room/shot/" and every other mode searches "/room/air/", matching
            // the folders CreateRoom and JoinRoom use.
            string gamemode = "/room/air/";
			if (DataClass.Instance.gameData.selectedGameMode == DCGameMode.ShotGun) {
				gamemode = "/room/shot/";
			}
            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(string.Empty);
            }
        }
	}
    /// <summary>
    /// 새로운 방을 만듭니다.
    /// </summary>
    /// <param name="userID">User identifier.</param>
    /// <param name="callback">Callback.</param>
	public void CreateRoom(string userID, Action<bool> callback = null) {

        if (!CheckNetwork())
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else
        {
            // An empty userID fails at once with false, before any timeout starts. The return
            // skips the rest of the method.
            if (string.IsNullOrEmpty(userID))
            {
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }

            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            // Clears isRoom before roomName is pointed at the new room.
            RoomListenerRemove();

            // Every mode except ShotGun uses the air path, the path CheckRoom searches.
            if (DataClass.Instance.gameData.selectedGameMode != DCGameMode.ShotGun)
            {
                this.roomName = "/room/air/room_" + userID;
            }
            else
            {
                this.roomName = "/room/shot/room_" + userID;
            }
           // The first argument is false here and true in JoinRoom. The creator's id goes first,
           // and the second id is left empty.
           RoomInfo roomInfo = new RoomInfo(false, userID, string.Empty);
           Dictionary<string, object> dicRoomInfo = roomInfo.ToDictionary();
           Dictionary<string, object> dic = new Dictionary<string, object>();
           dic[this.roomName] = dicRoomInfo;
            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }
        }
	}
    /// <summary>
    /// 방에 들어갑니다(B 파티로서)
    /// </summary>
    /// <param name="room">Room.</param>
    /// <param name="userID">User identifier.</param>
    /// <param name="joinID">Join identifier.</param>
    /// <param name="callback">Callback.</param>
	public void JoinRoom(string room, string userID, string joinID, Action<bool> callback = null) {

        if (!CheckNetwork())
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else
        {
            if (string.IsNullOrEmpty(userID))
            {
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }

            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            // The callback runs here, before roomName and userData.roomName are updated below.
            // Anything it calls still sees the previous room path.
            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }

            if (DataClass.Instance.gameData.selectedGameMode != DCGameMode.ShotGun)
            {
                // room is the id found by the room search, placed under the mode's folder, e.g.
                // "room_abc" becomes "/room/air/room_abc".
                this.roomName = "/room/air/" + room;
            }
            else
            {
                this.roomName = "/room/shot/" + room;
            }
            RoomInfo roomInfo = new RoomInfo(true, joinID, userID);
            Dictionary<string, object> dicRoomInfo = roomInfo.ToDictionary();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic[this.roomName] = dicRoomInfo;
            // The path is also kept in userData. Both copies are cleared by RemoveBattlePart on
            // success.
            DataClass.Instance.userData.roomName = this.roomName;
        }
    }
    /// <summary>
    /// isJoin (B 파티가 방에 들어옴)에 대한 메시지 핸들러를 해제해줍니다.
    /// </summary>
    public void RoomListenerRemove() {
		if (isRoom) {
			isRoom = false;
		}
	}

	/// <summary>
	/// 배틀을 생성합니다.
	/// </summary>
	/// <param name="userID">User identifier.</param>
	/// <param name="callback">Callback.</param>
	public void CreateBattle(string userID, Action<bool> callback = null)
    {
		if (!CheckNetwork ()) {
			if (callback != null) {
				callback (false);
			}
		}
		else
		{
            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            // Built from roomName, so CreateRoom must already have set it.
            string battlePath = "/battle/" + roomName;
          

            BattleInfo battleInfo = new BattleInfo();
            // Resets the ping counter. The Update loop stays idle until BattleReady sets the
            // counter to 1.
            pingNumber = 0;
            Dictionary<string, object> dicBattleInfo = battleInfo.ToDictionary();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic[battlePath] = dicBattleInfo;
            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }
        }

	}

    /// <summary>
    /// 배틀 준비 상태를 설정합니다
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void BattleReady(Action<bool> callback = null) {
        if (!CheckNetwork())
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else
        {
            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            // For example, team "A" writes to "/battle/" + roomName + "/A/isReady".
            string readyState = "/battle/" + roomName + "/" + teamType + "/isReady";

            Dictionary<string, object> dic = new Dictionary<string, System.Object>();
            // Starting at 1 arms the Update loop (together with isVSReady). pingTime restarts, and
            // the score state is emptied for the new battle.
            pingNumber = 1;
            pingTime = 0;
            scoreCount = 0;
            dic[readyState] = pingNumber;
            scoreList.Clear();
            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }
        }
    }

    /// <summary>
    /// States used by BattlePing: 0 when it cannot run, 1 after this timeout, and 2 when answered.
    /// Update acts only on 2.
    /// </summary>
    IEnumerator DelayIntPing(Action<int> callback)
    {
        yield return new WaitForSeconds(delayPingTime);
        if (callback != null)
        {
            callback(1);
        }
        coroutingPing = null;
    }
    /// <summary>
    /// Battles the ping.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void BattlePing(Action<int> callback)
    {
        // callback is required because it is called without a null check. It gets 0 when the room
        // path or team is missing.
        if (!CheckNetwork() || string.IsNullOrEmpty(roomName) || string.IsNullOrEmpty(teamType))
        {
            callback(0);
        }
        else
        {
            coroutingPing = DelayIntPing(callback);
            StartCoroutine(coroutingPing);

            string readyState = "/battle/" + roomName + "/" + teamType + "/isReady";
            Dictionary<string, object> dic = new Dictionary<string, System.Object>();
            // Incremented before it is stored, so after BattleReady the pings carry 2, 3, 4 and so
            // on.
            pingNumber++;
            dic[readyState] = pingNumber;
            StopCoroutine(coroutingPing);
            callback(2); 
        }
    }

	/// <summary>
	/// 배틀 스코어 업데이트
	/// </summary>
	/// <param name="score">Score.</param>
	public void UpdateBattleScore(float score, Action<bool> callback = null) {
		// Needs both roomName and teamType, because the team path is built from them.
		if ((!CheckNetwork ()) ||  string.IsNullOrEmpty(roomName) || string.IsNullOrEmpty(teamType)) {
			if (callback != null) {
				callback (false);
			}
		} else {

            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            string teamUrl = "/battle/" + roomName + "/" + teamType;
            // Each update carries every score so far plus the current pingNumber, e.g. after
            // scores 10.2 and 9.8 the entry holds "10.2,9.8".
            scoreList.Add(score);
            VSInfo vsInfo = new VSInfo(GetScoreListToString(scoreList), pingNumber);
            Dictionary<string, object> dicVSInfo = vsInfo.ToDictionary();
            Dictionary<string, object> dic = new Dictionary<string, object>();
            dic[teamUrl] = dicVSInfo;

            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }
        }
	}

    /// <summary>
    /// 배틀에 대한 메시지핸들러를 연결 해제해줍니다
    /// </summary>
    public void BattleListenerRemove() {
		if (isBattle) {
			isBattle = false;
		}
	}

	/// <summary>
	/// VS 플레이 스코어 가져옴
	/// </summary>
	/// <param name="callback">Callback.</param>
	public void LoadUserData(Action<bool> callback = null) {
		LoadUserData (this.vsPlayerID, callback);
	}
    /// <summary>
    /// 유저 아이디로 접근하여 유저정보를 가져옵니다.
    /// </summary>
    /// <param name="userID">User identifier.</param>
    /// <param name="callback">Callback.</param>
	public void LoadUserData(string userID, Action<bool> callback = null) {
		// Fails with false when the device reports no internet or the language setting is
		// "chinaSimple". A null SettingData.Instance skips the language check.
		if (Application.internetReachability == NetworkReachability.NotReachable || (SettingData.Instance != null && SettingData.Instance.language.Equals ("chinaSimple"))) {
			if (callback != null) {
				callback (false);
			}
		}
		else
		{
			// An empty id can come from the overload when vsPlayerID is unset.
			if (string.IsNullOrEmpty (userID)) {
				if (callback != null) {
					callback (false);
				}
                return;
			}

            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            StopCoroutine(coroutingData);
            if (callback != null) {
                callback (true);
            }
        }
    }

    /// <summary>
    /// 방 정보를 삭제합니다.
    /// </summary>
	public void RemoveRoom(Action<bool> callback = null) {
        if (!CheckNetwork())
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else
        {
            // Needs roomName. Without it the method fails before any timeout starts.
            if (string.IsNullOrEmpty(roomName))
            {
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }

            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            // Clears isRoom before the room entry is mapped to null.
            RoomListenerRemove();

            var childUpdates = new Dictionary<string, object>();
            childUpdates[roomName] = null;

            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }
        }
	}
	/// <summary>
	/// 유저 정보를 삭제합니다
	/// </summary>
	public void RemoveUserData(Action<bool> callback = null) {

        if (!CheckNetwork())
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else
        {

            // Keyed by the player id, so the method fails with false when the id is empty.
            if (string.IsNullOrEmpty(DataClass.Instance.gameData.playerData.id))
            {
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }
            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            RoomListenerRemove();

            var childUpdates = new Dictionary<string, object>();
            childUpdates["/user/" + DataClass.Instance.gameData.playerData.id] = null;

            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }
        }
	}

	/// <summary>
	/// Checks the player id rather than roomName, then maps "/battle/" + roomName to null. It also
	/// clears isRoom.
	/// </summary>
	public void RemoveBattle(Action<bool> callback = null)
    {
        if (!CheckNetwork())
        {
            if (callback != null)
            {
                callback(false);
            }
        }
        else
        {
            if (string.IsNullOrEmpty(DataClass.Instance.gameData.playerData.id))
            {
                if (callback != null)
                {
                    callback(false);
                }
                return;
            }

            coroutingData = DelayBooleanData(callback);
            StartCoroutine(coroutingData);

            RoomListenerRemove();

            var childUpdates = new Dictionary<string, object>();
            childUpdates["/battle/" + this.roomName] = null;

            StopCoroutine(coroutingData);
            if (callback != null)
            {
                callback(true);
            }
        }
    }

    /// <summary>
    /// Joins with commas and no trailing comma, e.g. ["a","b","c"] gives "a,b,c", and an empty list
    /// gives an empty string. A null list throws on Count.
    /// </summary>
    string GetEquipListToString(List<string> list) {
		string str = string.Empty;
		if (list.Count == 1) {
			str += list[0];
		} else if (list.Count > 1) {
			for (int loop = 0; loop < list.Count - 1; loop++) {
				str += list [loop] +",";
			}
			str += list[list.Count-1];
		}
		return str;
	}

    /// <summary>
    /// Same joining for scores, written with a decimal point in any culture; e.g. [9.5, 10] gives "9.5,10".
    /// </summary>
    string GetScoreListToString(List<float> list)
    {
        string str = string.Empty;
        if (list.Count == 1)
        {
            str += list[0].ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        else if (list.Count > 1)
        {
            for (int loop = 0; loop < list.Count - 1; loop++)
            {
                str += list[loop].ToString(System.Globalization.CultureInfo.InvariantCulture) + ",";
            }
            str += list[list.Count - 1].ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
        return str;
    }
}
