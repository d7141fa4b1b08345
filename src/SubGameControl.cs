/*
 * Acts as the round controller behind a PlayMaker FSM: its public methods are the steps of a
 * round, and it sends the FSM events such as FIRE, GAMEOVER and BG_LOADED. State is shared through
 * DataClass.Instance.gameData. GameInit and the per-mode init methods create the character objects
 * and targets that SetCharMode, the animation helpers, GameFire, CheckHitTarget and the TargetAir
 * methods later read without null checks, so an init must run first. GameFire scores a shot
 * through CheckHitTarget by gun style and records it. GameResult settles the finished round into
 * userData and saves it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SubGameControl : MonoBehaviour
{
    /// <summary>
    /// Set in Awake to the most recently awakened instance; null before any Awake.
    /// </summary>
    public static SubGameControl Instance;

    [Header("Component")]
    public PlayMakerFSM fsm;

    void Awake()
    {
        Instance = this;
    }

    // BG Track Loaded
    public void BGTrackLoaded()
    {
        fsm.SendEvent("BG_LOADED");
    }

    // network check
    void OnApplicationPause(bool pauseStatus)
    {
        // callback when the application gains focus
        if (!pauseStatus && Time.timeScale > 0.0f)
        {
            // On resume, if time isn't stopped, a non-random versus match can't continue, so it
            // shows the no-connection dialog. Otherwise the in-game pause menu opens unless the
            // game has already ended.
            if (DataClass.Instance.gameData.gameType == GameData.GameType.vsGame && !DataClass.Instance.gameData.isRandomBattleMode)
            {
                Dialogue dlgUI = PrefabProvider.Instance.InstancePrefab("dlg", null, "UIAnchorOver").GetComponent<Dialogue>();
                dlgUI.Init(string.Empty, null, Localization.Get("noConnect"), Localization.Get("ok"), null, (num) => {
                    // The dialog's only button (0) exits the game.
                    if (num == 0)
                        GameControl.Instance.fsm.SendEvent("EXIT_GAME");
                }, false, null, null);
            }
            else if (!DataClass.Instance.isGameEnd)
            {
                // in game pause
                PopInGamePause();
            }
        }
    }

    /// <summary>
    /// With toggle set, a call while the pause object is active closes it; every other call opens
    /// it. Result screens never get the menu.
    /// </summary>
    public void PopInGamePause(bool toggle = false)
    {
        // 특정 상태에서 check
        string currentState = fsm.ActiveStateName;
        // IndexOf matches any state whose name contains "finalResult".
        if (currentState == "win" || currentState == "lose" ||
            currentState == "qualifyResult" || currentState == "vsResult" ||
            currentState.IndexOf("finalResult") >= 0 || currentState == "bonusResult")
            return;

        GameObject go = GameObjectProvider.Instance.GetObject("gamePause");
        // The else binds to the inner if, so an active menu without toggle gets StartupObject
        // again.
        if (go != null)
            if (go.activeSelf && toggle)
                // close
                GameObjectProvider.Instance.QuitObject(go);
            else
                GameObjectProvider.Instance.StartupObject(go);
    }

    // GameInit
    void GameInit()
    {
        // Builds both characters for the selected mode at their FieldSpec points and caches their
        // CharOutfit components, which the animation helpers use. Then it shows the third-person
        // one.
        var gameData = DataClass.Instance.gameData;
        var rsc = AppData.Instance;

        // Shooting char
        GameObject prefobj = rsc.GetCharObj(gameData.selectedGameMode);
        GameObject prefobj1st = rsc.GetChar1stObj(gameData.selectedGameMode);
        // FillObject's result is kept in gameData, so the init must run before any method that
        // switches or animates the characters.
        gameData.currentCharObj = FieldSpec.Instance.charPoint.FillObject(prefobj).gameObject;
        gameData.current1stCharObj = FieldSpec.Instance.chat1stPoint.FillObject(prefobj1st).gameObject;

        // CharOutfit
        gameData.currentCharOutfit = gameData.currentCharObj.GetComponent<CharOutfit>();
        gameData.currentChat1stOutfit = gameData.current1stCharObj.GetComponent<CharOutfit>();

        // set char mode
        SetCharMode(0);

        // target init
        if (TargetLauncherControl.Instance != null)
            TargetLauncherControl.Instance.InitTarget();
    }

    /// <summary>
    /// Target slot 0 holds the placed target root and slot 1 the first TargetScore in its
    /// hierarchy. The prefab needs at least one; GetComponentsInChildren also checks the root
    /// itself, so both slots can hold the same object.
    /// </summary>
    public void GameInitAirgun()
    {
        GameInit();

        // target instantiate
        var gameData = DataClass.Instance.gameData;
        var rsc = AppData.Instance;

        gameData.currentTargetObj[0] = FieldSpec.Instance.targetPoint.FillObject(rsc.targetAirgun).gameObject;
        gameData.currentTargetObj[1] = gameData.currentTargetObj[0].GetComponentsInChildren<TargetScore>()[0].gameObject;
    }

    public void GameClayFire(int count)
    {
        TargetLauncherControl.Instance.StartFire(count);
    }

    public void GameInitShotgun()
    {
        GameInit();
    }

    public void GameInitAirpistol()
    {
        GameInit();

        // Item kind null control
        var gameData = DataClass.Instance.gameData;
        var rsc = AppData.Instance;
        // Air pistol reuses the air gun target prefab and the same two-slot layout.
        gameData.zoomCam = null;

        // target instantiate
        gameData.currentTargetObj[0] = FieldSpec.Instance.targetPoint.FillObject(rsc.targetAirgun).gameObject;
        gameData.currentTargetObj[1] = gameData.currentTargetObj[0].GetComponentsInChildren<TargetScore>()[0].gameObject;
    }

    public void GameInitBonus()
    {
        GameInit();
    }

    /// <summary>
    /// QualifyStart, BonusStart, FinalStart and VSStart do the same thing: reset the field camera,
    /// switch to first person and clear isGameEnd.
    /// </summary>
    public void QualifyStart()
    {
        // field cam reset
        FieldSpec.Instance.ActiveFieldCam(-1);

        // set character 1st person mode
        SetCharMode(1);
        // With isGameEnd false, resuming the app opens the pause menu again.
        DataClass.Instance.isGameEnd = false;
    }

    public void BonusStart()
    {
        // field cam reset
        FieldSpec.Instance.ActiveFieldCam(-1);

        // set character 1st person mode
        SetCharMode(1);
        DataClass.Instance.isGameEnd = false;
    }

    public void FinalStart()
    {
        // field cam reset
        FieldSpec.Instance.ActiveFieldCam(-1);

        // set character 1st person mode
        SetCharMode(1);
        DataClass.Instance.isGameEnd = false;
    }

    public void VSStart()
    {
        // field cam reset
        FieldSpec.Instance.ActiveFieldCam(-1);

        // set character 1st person mode
        SetCharMode(1);
        DataClass.Instance.isGameEnd = false;
    }

    public void GameStart()
    {
        // The score list has to exist before GameFire calls SetPlayerScore.
        DataClass.Instance.gameData.SetupScoreList();
    }

    public void GameShotInfo()
    {
        // init aim
        GunControl.Instance.InitAim();

        // change camera to stage cam
        FieldSpec.Instance.ActiveFieldCam(-1);

        // character status
        SetCharMode(1);
        AnimationChar1st("idle", 0.5f);

        // rival shooting simulation for vs play mode
        if(DataClass.Instance.gameData.gameType == GameData.GameType.vsGame)
        {
            // Bot and random-battle opponents are simulated locally; air gun and air pistol share
            // the air gun simulation object.
            if(DataClass.Instance.gameData.vsPlayerData.isBot || DataClass.Instance.gameData.isRandomBattleMode)
            {
                switch(DataClass.Instance.gameData.selectedGameMode)
                {
                    case DCGameMode.AirGun:
                        GameObjectProvider.Instance.StartupObject("simulation-airgunRivalVS");
                        break;

                    case DCGameMode.ShotGun:
                        GameObjectProvider.Instance.StartupObject("simulation-shotgunRivalVS");
                        break;

                    case DCGameMode.AirPistol:
                        GameObjectProvider.Instance.StartupObject("simulation-airgunRivalVS");
                        break;
                }
            }
        }
    }

    public void CamZoomIn()
    {
        DataClass.Instance.gameData.zoomCam.ZoomIn();
    }

    public void CamZoomOut()
    {
        DataClass.Instance.gameData.zoomCam.ZoomOut();
    }

    public void BonusTargetStart()
    {
        TargetBonusClusterControl.Instance.TargetStart();
    }

    public void BonusTargetEnd()
    {
        TargetBonusClusterControl.Instance.TargetStop();
    }

    public void GameAim()
    {
        // Marks the round as actually played and forces the Play state before the aim pose.
        DataClass.Instance.gameData.gamePlayIsConfirmed = true;

        if (DataClass.Instance.gameData.gameState != GameData.GameState.Play)
            DataClass.Instance.gameData.gameState = GameData.GameState.Play;

        AnimationChar1st("aim", 0);
    }

    public void GameResetGun()
    {
        GunControl.Instance.ResetGun();
    }

    public void GameBonusAim()
    {
        DataClass.Instance.gameData.gamePlayIsConfirmed = true;

        if (DataClass.Instance.gameData.gameState != GameData.GameState.Play)
            DataClass.Instance.gameData.gameState = GameData.GameState.Play;

        AnimationChar1st("aim-2", 0);
    }

    /// <summary>
    /// Scores the shot, records it and plays the shot pose with any perfect-shot effect, then sends
    /// FIRE. Any style outside the four cases sends nothing.
    /// </summary>
    public void GameFire()
    {
        float score = CheckHitTarget();
        DataClass.Instance.gameData.SetPlayerScore(score);

        // vs play score update
        if (DataClass.Instance.gameData.gameType == GameData.GameType.vsGame && !DataClass.Instance.gameData.vsPlayerData.isBot)
        {
            // Sent whenever the opponent isn't a bot, random battles included.
            FirebaseDBManager.Instance.UpdateBattleScore(score);
        }

        switch (GunControl.Instance.gameStyle)
        {
            // post process
            case DCGameStyle.AirGun:
                AnimationChar1st("shot", 0);
                if (score >= DCConst.airRiflePerfectShot)
                {
                    GameObject go = GameObjectProvider.Instance.GetObject("perfectShot");
                    if (go != null)
                    {
                        // Turning it off and on restarts the effect even while it is still
                        // showing.
                        go.SetActive(false);
                        go.SetActive(true);
                    }
                }
                Instance.fsm.SendEvent("FIRE");
                break;

            case DCGameStyle.ShotGun:
                AnimationChar1st("shot", 0);
                // CheckHitTarget returns 2 only for a direct clay hit, so only direct hits get the
                // perfect effect.
                if (score >= 2.0f)
                {
                    GameObject go = GameObjectProvider.Instance.GetObject("perfectShot");
                    if (go != null)
                    {
                        go.SetActive(false);
                        go.SetActive(true);
                    }
                }
                // A total miss returns 0 and is counted; a near hit of 1 is not.
                if (score == 0)
                    DataClass.Instance.gameData.noHitCount++;

                Instance.fsm.SendEvent("FIRE");
                break;

            case DCGameStyle.Bonus:
                AnimationChar1st("shot-2", 0);
                Instance.fsm.SendEvent("FIRE");
                break;

            case DCGameStyle.AirPistol:
                AnimationChar1st("shot", 0);
                if (score >= 10.5f)
                {
                    GameObject go = GameObjectProvider.Instance.GetObject("perfectShot");
                    if (go != null)
                    {
                        go.SetActive(false);
                        go.SetActive(true);
                    }
                }
                Instance.fsm.SendEvent("FIRE");
                break;
        }
    }

    // 사격했을 때 판정 결과 리턴
    float CheckHitTarget()
    {
        // Without a main camera every style scores 0, including the air gun, which casts from the
        // scope camera instead.
        if (DataClass.Instance.gameData.mainCam == null) return 0;

        switch (GunControl.Instance.gameStyle)
        {
            case DCGameStyle.AirGun:
                Transform rayCamTr = DataClass.Instance.gameData.scopeCam.transform;
                RaycastHit hit;
                // The ray reaches at most 50 units and needs the "target" tag; the score depends
                // on where the ray meets the TargetScore.
                if (Physics.Raycast(rayCamTr.position, rayCamTr.forward, out hit, 50f) && hit.collider.tag.Equals("target"))
                {
                    return hit.collider.GetComponent<TargetScore>().GetScore(hit.point);
                }
                break;

            case DCGameStyle.ShotGun:
                // boosting control
                Transform perspectCamTr = DataClass.Instance.gameData.mainCam.transform;
                Vector3 targetPos = DataClass.Instance.gameData.currentAimpoint1.position;

                if (Physics.Raycast(perspectCamTr.position, targetPos - perspectCamTr.position, out hit, 50f) && hit.collider.tag.Equals("target"))
                {
                    // direct hit
                    hit.collider.GetComponent<TriggerLink>().TargetHit();
                    // A direct ray hit is worth 2; a miss may still count as a near hit below.
                    return 2f;
                }
                else
                {
                    int boostLevel = DataClass.Instance.gameData.GetBoostLevel("zoom");
                    float boostScale = 1.0f;
                    if(boostLevel > 0)
                    {
                        BoostStatic boostStatic = BoostStatic.dict["zoom"];
                        // boostValue is a percentage indexed by level minus one; a zoom level of 2
                        // with boostValue[1] = 20 gives a scale of 1.2.
                        boostScale = (100 + boostStatic.boostValue[Mathf.Max(0, boostLevel - 1)]) * 0.01f;
                    }

                    // caculate range
                    float range = 2f + 2f * DataClass.Instance.userData.GetEquippedItemOptionOf(ItemOption.OptionType.barrelScale);
                    range *= boostScale;

                    // Slot 0 is tried before slot 1, and the first target inside the cone is hit
                    // and scores 1.
                    for (int i = 0; i < 2; i++)
                    {
                        if (DataClass.Instance.gameData.currentTargetObj[i] != null)
                        {
                            float angle = Vector3.Angle(DataClass.Instance.gameData.currentAimpoint1.position - DataClass.Instance.gameData.mainCam.transform.position, 
                                DataClass.Instance.gameData.currentTargetObj[i].transform.position - DataClass.Instance.gameData.mainCam.transform.position);
                            if (angle < range)
                            {
                                DataClass.Instance.gameData.currentTargetObj[i].GetComponent<TargetClayMove>().HitTarget();
                                return 1f;
                            }
                        }
                    }
                }
                break;

            case DCGameStyle.Bonus:
                Vector3 pos = DataClass.Instance.gameData.currentAimpoint1.position;
                Transform bonusCamTr = DataClass.Instance.gameData.mainCam.transform;
                RectTransform rt = GameObject.FindGameObjectWithTag("UICanvas").GetComponent<RectTransform>();
                Vector3 viewportPos = DataClass.Instance.gameData.mainCam.WorldToViewportPoint(pos);
                // Converts to canvas coordinates centred on the canvas middle: viewport (0.75,
                // 0.5) on a 1280×720 canvas gives (320, 0).
                Vector2 canvasPos = new Vector2(viewportPos.x * rt.sizeDelta.x - rt.sizeDelta.x * 0.5f, viewportPos.y * rt.sizeDelta.y - rt.sizeDelta.y * 0.5f);

                // The message is spawned before the ray test, so both a hit and a miss show one.
                GameObject messageGo = PrefabProvider.Instance.InstancePrefab("bonusHitMessage", null, "UIAnchor");

                if (Physics.Raycast(bonusCamTr.position, pos - bonusCamTr.position, out hit, 50f) && hit.collider.tag.Equals("target"))
                {
                    // message pop
                    messageGo.GetComponent<BonusHitMessageUI>().Init(true, canvasPos);

                    hit.collider.GetComponent<TriggerLink>().TargetHit();
                    return 1f;
                }
                else
                {
                    // message pop
                    messageGo.GetComponent<BonusHitMessageUI>().Init(false, canvasPos);
                    // gameover check
                    if (DataClass.Instance.gameData.BonusGameHeart <= 0)
                        Instance.fsm.SendEvent("GAMEOVER");
                }

                break;

            case DCGameStyle.AirPistol:
                Vector3 pistolAimPos = DataClass.Instance.gameData.currentAimpoint1.position;
                Transform pistolCamTr = DataClass.Instance.gameData.mainCam.transform;
                RaycastHit pistolHit;
                if (Physics.Raycast(pistolCamTr.position, pistolAimPos - pistolCamTr.position, out pistolHit, 50f) && pistolHit.collider.tag.Equals("target"))
                {
                    return pistolHit.collider.GetComponent<TargetScore>().GetScore(pistolHit.point);
                }
                break;
        }

        // Misses and any style not handled above score 0.
        return 0;
    }

    // Airgun/Airpistol Target Game
    public void TargetAirSTART()
    {
        // The target's own FSM runs the target; scopeTime is optional, and the Unity bool check
        // skips a missing or destroyed one.
        DataClass.Instance.gameData.currentTargetObj[0].GetComponent<TargetAirControl>().fsm.SendEvent("START");
        if (DataClass.Instance.gameData.scopeTime)
            DataClass.Instance.gameData.scopeTime.StartAim();
    }

    public void TargetAirSTOP()
    {
        if (DataClass.Instance.gameData.scopeTime)
            DataClass.Instance.gameData.scopeTime.StopAim();
    }
    public void TargetAirSHOT()
    {
        DataClass.Instance.gameData.currentTargetObj[0].GetComponent<TargetAirControl>().fsm.SendEvent("SHOT");
        if (DataClass.Instance.gameData.scopeTime)
            DataClass.Instance.gameData.scopeTime.StopAim();
    }

    public void TargetAirNEXT()
    {
        DataClass.Instance.gameData.currentTargetObj[0].GetComponent<TargetAirControl>().fsm.SendEvent("NEXT");
    }

    public void GameBonusFire()
    {
        AnimationChar1st("shot-2", 0);
    }

    /// <summary>
    /// In single games a popup shows only for air gun and air pistol on stage types 0 and 2; versus
    /// games use the form with 150 for both modes. Shotgun never shows one.
    /// </summary>
    void PointPop()
    {
        if (DataClass.Instance.gameData.gameType == GameData.GameType.singleGame)
        {
            switch (DataClass.Instance.gameData.selectedGameMode)
            {
                case DCGameMode.AirGun:
                    int stageType = DataClass.Instance.GetStageType();
                    switch (stageType)
                    {
                        case 0:
                            // The int cast truncates, so a score of 9.8 shows as 9.
                            PoolManagerUtility.Spawn(string.Empty, PrefabProvider.Instance.GetPrefabObject("pointPop"), "UIAnchor").GetComponent<PointPopUI>().Init((int)DataClass.Instance.gameData.lastPlayerScore);
                            break;

                        case 2:
                            PoolManagerUtility.Spawn(string.Empty, PrefabProvider.Instance.GetPrefabObject("pointPop"), "UIAnchor").GetComponent<PointPopUI>().Init(DataClass.Instance.gameData.lastPlayerScore, 150);
                            break;
                    }
                    break;

                case DCGameMode.ShotGun:
                    break;

                case DCGameMode.AirPistol:
                    stageType = DataClass.Instance.GetStageType();
                    switch (stageType)
                    {
                        case 0:
                            PoolManagerUtility.Spawn(string.Empty, PrefabProvider.Instance.GetPrefabObject("pointPop"), "UIAnchor").GetComponent<PointPopUI>().Init((int)DataClass.Instance.gameData.lastPlayerScore);
                            break;

                        case 2:
                            PoolManagerUtility.Spawn(string.Empty, PrefabProvider.Instance.GetPrefabObject("pointPop"), "UIAnchor").GetComponent<PointPopUI>().Init(DataClass.Instance.gameData.lastPlayerScore, 150);
                            break;
                    }
                    break;
            }
        }
        else
        {
            switch (DataClass.Instance.gameData.selectedGameMode)
            {
                case DCGameMode.AirGun:
                    PoolManagerUtility.Spawn(string.Empty, PrefabProvider.Instance.GetPrefabObject("pointPop"), "UIAnchor").GetComponent<PointPopUI>().Init(DataClass.Instance.gameData.lastPlayerScore, 150);
                    break;

                case DCGameMode.ShotGun:
                    break;

                case DCGameMode.AirPistol:
                    PoolManagerUtility.Spawn(string.Empty, PrefabProvider.Instance.GetPrefabObject("pointPop"), "UIAnchor").GetComponent<PointPopUI>().Init(DataClass.Instance.gameData.lastPlayerScore, 150);
                    break;
            }
        }
    }

    /// <summary>
    /// Unlike GameShotgunShotResult, this also moves the game state to Result.
    /// </summary>
    public void GameShotResult()
    {
        // point pop
        PointPop();

        DataClass.Instance.gameData.gameState = GameData.GameState.Result;
    }

    public void GameShotgunShotResult()
    {
        // point pop
        PointPop();
    }

    /// <summary>
    /// Keeps the result in userData and saves it: tries, best score, missions, rewards and the
    /// stages the result opens. A versus match level after its regular round goes to a shoot-off
    /// (the graph plays its shots and calls this again); then a win pays the match reward (still
    /// level is a loss, as on the result screen); only non-random battles add it to the mode's
    /// running total.
    /// </summary>
    public void GameResult()
    {
        DataClass dc = DataClass.Instance;
        GameData gameData = dc.gameData;
        UserData userData = dc.userData;
        float total = gameData.GetTotalScore();
        // scoreboardList[1] is taken as the opponent. A tie returns before isGameEnd is set, so
        // nothing is paid or saved until the shoot-off ends.
        if (gameData.gameType == GameData.GameType.vsGame && !gameData.IsShootOffMode && total == gameData.scoreboardList[1].GetTotalScore())
        {
            gameData.IsShootOffMode = true;
            gameData.ResetShotCount();
            return;
        }
        // isGameEnd stops resume from opening the pause menu. newGoldAcquire is cleared so it
        // reflects only this result.
        dc.isGameEnd = true;
        gameData.newGoldAcquire = false;

        if (gameData.gameType == GameData.GameType.vsGame)
        {
            if (total > gameData.scoreboardList[1].GetTotalScore())
            {
                DCCost reward = dc.GetCurrentMatchReward();
                userData.AddCost(reward);
                if (!gameData.isRandomBattleMode)
                {
                    switch (gameData.selectedGameMode)
                    {
                        case DCGameMode.AirGun: userData.airgunVSTotalReward += reward.amount; break;
                        case DCGameMode.ShotGun: userData.shotgunVSTotalReward += reward.amount; break;
                        case DCGameMode.AirPistol: userData.airpistolVSTotalReward += reward.amount; break;
                    }
                }
            }
        }
        else
        {
            StageData stage = gameData.currentStageData;
            SeasonStatic season = gameData.currentSeasonStatic;
            // tryNum is raised first, so the bonus-stage reward below uses the count including
            // this try.
            stage.tryNum++;
            // A strict comparison, so matching the old best is not a new record.
            gameData.lastGameBreakRecord = total > stage.maxScore;
            stage.maxScore = Mathf.Max(stage.maxScore, total);
            UpdateMissionFlag(stage, gameData);
            dc.OnMissionDataChange.doAction();
            // Stars won on a replay open the match's final round once its bonus stage is open.
            int final = stage.stageNum / DCConst.matchSize * DCConst.matchSize + 9;
            if (stage.stageNum < final - 1 && gameData.currentSeasonData.stageList.Count > final - 1 && gameData.currentSeasonData.stageList[final - 1].isPlayable)
                OpenStage(gameData, final);

            switch (dc.GetStageType())
            {
                case 0:
                    if (total >= season.GetTargetScore(stage.stageNum))
                    {
                        userData.AddCost(season.clearReward);
                        OpenStage(gameData, stage.stageNum + 1);
                    }
                    break;

                case 1:
                    // Pays round(total × the try-based rate) in the clear reward's currency and
                    // always opens the next stage. A total of 150 at a rate of 0.5 pays 75;
                    // RoundToInt sends halves to the even integer.
                    userData.AddCost(new DCCost(season.clearReward.type, Mathf.RoundToInt(total * AppData.Instance.GetRewardForBonusStage(stage.tryNum))));
                    OpenStage(gameData, stage.stageNum + 1);
                    break;

                case 2:
                    // Ranked as the result screen ranks: higher total first, then fewer shots.
                    int rank = 0;
                    // Index 0 is the player, and rank counts the entries ahead. Player 95, others
                    // 97, 95 with fewer shots and 90 gives rank 2, bronze.
                    for (int i = 1; i < gameData.scoreboardList.Count; i++)
                    {
                        float score = gameData.scoreboardList[i].GetTotalScore();
                        if (score > total || (score == total && gameData.scoreboardList[i].shotCount < gameData.scoreboardList[0].shotCount))
                            rank++;
                    }
                    // Below third place there is no medal and no reward, and the next stage stays
                    // closed.
                    if (rank > 2)
                        break;

                    // finalRank 3 is gold, 2 silver, 1 bronze; the best one is kept.
                    gameData.newGoldAcquire = rank == 0 && stage.finalRank < 3;
                    stage.finalRank = Mathf.Max(stage.finalRank, 3 - rank);
                    // Rank 0 maps to index 2 in both finalRankReward and medalScore. A first gold
                    // pays firstGoldReward instead of that slot.
                    userData.AddCost(gameData.newGoldAcquire ? season.firstGoldReward : season.finalRankReward[2 - rank]);
                    userData.SetMedalScore(gameData.selectedGameMode, userData.GetMedalScore(gameData.selectedGameMode) + AppData.Instance.medalScore[2 - rank]);
                    OpenStage(gameData, stage.stageNum + 1);
                    break;
            }
        }

        // Reached by every settled result, but not by the shoot-off return.
        dc.SaveUserData();
    }

    void UpdateMissionFlag(StageData stage, GameData gameData)
    {
        // Flags are only ever set, never cleared, so a mission cleared once stays cleared on later
        // tries.
        for (int i = 0; i < stage.missionList.Count; i++)
        {
            MissionData mission = stage.missionList[i];
            int count = 0;
            switch (mission.missionType)
            {
                case MissionData.MissionType.Bullseye:
                case MissionData.MissionType.PerfectHit:
                    count = gameData.GetPerpectShotCount();
                    break;
                case MissionData.MissionType.SpecScore:
                    // count becomes missionValue or 0, so for a positive missionValue the check
                    // below passes exactly when this test does.
                    count = gameData.GetSpedScoreCount(mission.missionValue) >= mission.missionValue2 ? mission.missionValue : 0;
                    break;
                case MissionData.MissionType.TargetScore:
                    count = Mathf.FloorToInt(gameData.GetTotalScore());
                    break;
                case MissionData.MissionType.ContinueShot:
                    count = gameData.GetContinuedSpecScoreCount(1);
                    break;
                case MissionData.MissionType.PerfectDouble:
                    count = gameData.GetPerfectDoubleCount();
                    break;
            }
            if (count >= mission.missionValue)
                stage.missionClearFlag[i] = true;
        }
    }

    /// <summary>
    /// Makes stage num of the season playable (100 stages, ten matches of ten). A final round
    /// opens only when its match has gathered the season's star limit.
    /// </summary>
    void OpenStage(GameData gameData, int num)
    {
        List<StageData> stageList = gameData.currentSeasonData.stageList;
        // Stage numbers stop at 99. A final round, 39 for example, checks the stars of match 3
        // against finalStarLimit[3].
        if (num > 99 || (num % DCConst.matchSize == 9 && StageData.GetTotalStarInMatch(stageList, num / DCConst.matchSize) < gameData.currentSeasonStatic.finalStarLimit[num / DCConst.matchSize]))
            return;

        // A new stage is appended at index Count.
        if (num < stageList.Count)
            stageList[num].isPlayable = true;
        else
            stageList.Add(new StageData(gameData.selectedGameMode, num, true));
    }

    public void GameReload()
    {
        // random cam
        FieldSpec.Instance.ActiveFieldCam(Random.Range(2, 5));
        SetCharMode(0);
        AnimationChar("reload");
    }

    public void GameGunOff()
    {
        AnimationChar1st("off", 0);
    }

    public void GameBonusGunOff()
    {
        AnimationChar1st("off-2", 0);
    }

    public void GameWin()
    {
        FieldSpec.Instance.ActiveFieldCam(1);
        SetCharMode(0);
        DCUtility.soundPopAtOrigin("win", false);
        AnimationChar("win");
    }

    public void GameLose()
    {
        FieldSpec.Instance.ActiveFieldCam(1);
        SetCharMode(0);
        DCUtility.soundPopAtOrigin("lose", false);
        AnimationChar("lose");
    }

    public void ActiveFieldCam(int camNum)
    {
        FieldSpec.Instance.ActiveFieldCam(camNum);
    }

    #region COMMON
    /// <summary>
    /// Mode 0 shows the third-person character, mode 1 the first-person one, and any other value
    /// hides both.
    /// </summary>
    public void SetCharMode(int mode)
    {
        var gameData = DataClass.Instance.gameData;
        switch (mode)
        {
            case 0:
                gameData.currentCharObj.SetActive(true);
                gameData.current1stCharObj.SetActive(false);
                break;

            case 1:
                gameData.currentCharObj.SetActive(false);
                gameData.current1stCharObj.SetActive(true);
                break;

            default:
                gameData.currentCharObj.SetActive(false);
                gameData.current1stCharObj.SetActive(false);
                break;
        }
    }

    public void AnimationChar(string animName, float crossfade = 0)
    {
        // A zero crossfade restarts the state at once on layer 0 from its start; any other value
        // blends into it over that crossfade.
        if (crossfade == 0)
            DataClass.Instance.gameData.currentCharOutfit.anim.Play(animName, 0, 0);
        else
            DataClass.Instance.gameData.currentCharOutfit.anim.CrossFade(animName, crossfade);
    }

    public void AnimationChar1st(string animName, float crossfade = 0)
    {
        if (crossfade == 0)
            DataClass.Instance.gameData.currentChat1stOutfit.anim.Play(animName, 0, 0);
        else
            DataClass.Instance.gameData.currentChat1stOutfit.anim.CrossFade(animName, crossfade);
    }
    #endregion
}
