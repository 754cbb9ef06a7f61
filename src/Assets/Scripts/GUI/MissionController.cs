/*
 * Spawns the mission markers on the map and fills the mission popup for them. Start pins mission 1
 * to slot 3, then InitMissions creates an optional boss marker plus a fixed number of markers for
 * the lowest unfinished missions and places them into the PlaceHoldersForMissions slots. A slot is
 * claimed by setting its array entry to null, so each slot takes at most one marker. Saved slot
 * choices are used first; the other markers get random free slots, which are saved through
 * MissionData or BossMissionsData. Markers call back into InitMissionPopup to fill missionpopup.
 */
using System;
using UnityEngine;

public class MissionController : MonoBehaviour
{
    public MenuController menucontroller;
    public MissionPopup missionpopup;
    public GameObject[] PlaceHoldersForMissions;
    public GameObject MissionOnMapv2Prefab;
    public MissionOnMapv2[] missionOnMapv2;
    public MissionOnMapv2 BossOnMap;

    void Start()
    {
        // Saves slot 3 for mission 1 before InitMissions reads it, so mission 1, while unfinished,
        // lands on slot 3 each time this controller starts.
        MissionData.SetMissionPlaceHolder(1, 3);
        InitMissions();
    }

    void Update()
    {
    }

    void InitMissions()
    {
        // The boss marker exists only while Global.MissionToBoss is at most zero. Its number comes
        // from the boss counter, capped at 6, and it is always KillBoss on Hard.
        if (Global.MissionToBoss <= 0)
        {
            GameObject gameobject = (GameObject)Instantiate(this.MissionOnMapv2Prefab);
            gameobject.transform.parent = this.gameObject.transform;
            // The origin means "not yet placed" to the later loops, which is why every new marker
            // starts there.
            gameobject.transform.position = Vector3.zero;
            this.BossOnMap = gameobject.GetComponent<MissionOnMapv2>();
            this.BossOnMap.Nr = MissionData.GetBossMission();
            this.BossOnMap.NrTxt = this.BossOnMap.Nr;
            this.BossOnMap.GameMode = GameModeEnum.KillBoss;
            this.BossOnMap.Difficulty = GameDifficultyEnum.Hard;
            this.BossOnMap.missionontroller = this;
            this.BossOnMap.menucontroller = this.menucontroller;
            this.BossOnMap.Init();
        }
        // Creates exactly Global.MissionsOnMap markers for the lowest-numbered missions not yet
        // done. The scan ends because a mission with no stored flag reads as not done. Example:
        // with missions 1 and 2 done and three markers, missions 3, 4 and 5 are shown.
        this.missionOnMapv2 = new MissionOnMapv2[Global.MissionsOnMap];
        int count = 0;
        int i = 1;
        while (count < this.missionOnMapv2.Length)
        {
            if (!MissionData.MissionDone(i))
            {
                GameObject gameobject = (GameObject)Instantiate(this.MissionOnMapv2Prefab);
                gameobject.transform.parent = this.gameObject.transform;
                gameobject.transform.position = Vector3.zero;
                this.missionOnMapv2[count] = gameobject.GetComponent<MissionOnMapv2>();
                // NrTxt keeps the real mission number for display and saved slots, while Nr, which
                // selects the data row, stops at 90. Mission 95 therefore shows as 95 but uses row
                // 90's data.
                this.missionOnMapv2[count].NrTxt = i;
                if (i > 90)
                    this.missionOnMapv2[count].Nr = 90;
                else
                    this.missionOnMapv2[count].Nr = i;
                this.missionOnMapv2[count].missionontroller = this;
                this.missionOnMapv2[count].menucontroller = this.menucontroller;
                this.missionOnMapv2[count].Init();
                ++count;
            }
            ++i;
        }
        // First pass: a marker whose saved slot is neither -1 (nothing stored) nor 5 moves to that
        // slot and claims it before any random pick can take it.
        for (int index = 0; index < this.missionOnMapv2.Length; ++index)
        {
            if (MissionData.GetMissionPlaceHolder(this.missionOnMapv2[index].NrTxt) != -1 && MissionData.GetMissionPlaceHolder(this.missionOnMapv2[index].NrTxt) != 5)
            {
                this.missionOnMapv2[index].transform.position = this.PlaceHoldersForMissions[MissionData.GetMissionPlaceHolder(this.missionOnMapv2[index].NrTxt)].transform.position;
                this.PlaceHoldersForMissions[MissionData.GetMissionPlaceHolder(this.missionOnMapv2[index].NrTxt)] = null;
            }
        }
        // Second pass: markers still at the origin have no usable saved slot, so each gets a
        // random free slot, which is then saved.
        for (int index = 0; index < this.missionOnMapv2.Length; ++index)
        {
            if (this.missionOnMapv2[index].transform.position == Vector3.zero)
                this.SetPlaceHolderForMission(this.missionOnMapv2[index]);
        }
        // The boss is placed after all regular markers, so it uses its saved slot only if that
        // slot is still free; otherwise the lines below send it to a random free slot.
        if (this.BossOnMap != null && BossMissionsData.GetBossMissionPlaceHolder(this.BossOnMap.Nr) != -1 && BossMissionsData.GetBossMissionPlaceHolder(this.BossOnMap.Nr) != 5 && this.PlaceHoldersForMissions[BossMissionsData.GetBossMissionPlaceHolder(this.BossOnMap.Nr)] != null)
        {
            this.BossOnMap.transform.position = this.PlaceHoldersForMissions[BossMissionsData.GetBossMissionPlaceHolder(this.BossOnMap.Nr)].transform.position;
            this.PlaceHoldersForMissions[BossMissionsData.GetBossMissionPlaceHolder(this.BossOnMap.Nr)] = null;
        }
        if (this.BossOnMap == null || this.BossOnMap.transform.position != Vector3.zero)
            return;
        this.SetPlaceHolderForBossMission(this.BossOnMap);
    }

    /// <summary>
    /// Draws random indices and recurses on each miss until it finds a non-null slot, so at least
    /// one free slot must remain. The chosen index is saved under mission.NrTxt, and the slot is
    /// claimed.
    /// </summary>
    public void SetPlaceHolderForMission(MissionOnMapv2 mission)
    {
        int index = UnityEngine.Random.Range(0, this.PlaceHoldersForMissions.Length);
        if (this.PlaceHoldersForMissions[index] != null)
        {
            MissionData.SetMissionPlaceHolder(mission.NrTxt, index);
            mission.transform.position = this.PlaceHoldersForMissions[index].transform.position;
            this.PlaceHoldersForMissions[index] = null;
        }
        else
            this.SetPlaceHolderForMission(mission);
    }

    /// <summary>
    /// Same random search as SetPlaceHolderForMission, but the slot is saved under the boss number
    /// Nr in BossMissionsData.
    /// </summary>
    public void SetPlaceHolderForBossMission(MissionOnMapv2 mission)
    {
        int index = UnityEngine.Random.Range(0, this.PlaceHoldersForMissions.Length);
        if (this.PlaceHoldersForMissions[index] != null)
        {
            BossMissionsData.SetBossMissionPlaceHolder(mission.Nr, index);
            mission.transform.position = this.PlaceHoldersForMissions[index].transform.position;
            this.PlaceHoldersForMissions[index] = null;
        }
        else
            this.SetPlaceHolderForBossMission(mission);
    }

    /// <summary>
    /// Claims and returns a random free slot without saving the choice; like the other pickers, it
    /// retries until it finds a non-null entry.
    /// </summary>
    public GameObject GetFreeMissionHolder()
    {
        int index = UnityEngine.Random.Range(0, this.PlaceHoldersForMissions.Length);
        if (this.PlaceHoldersForMissions[index] != null)
        {
            GameObject placeHoldersForMission = this.PlaceHoldersForMissions[index];
            this.PlaceHoldersForMissions[index] = null;
            return placeHoldersForMission;
        }
        return this.GetFreeMissionHolder();
    }

    public void InitMissionPopup(MissionOnMapv2 mission)
    {
        string objectives = string.Empty;
        switch (mission.GameMode)
        {
            case GameModeEnum.KillMode:
                objectives = "Objective: " + MissionData.GetConditionToPassKillMode(mission.Difficulty, mission.Nr) + " Kills.";
                break;
            case GameModeEnum.SurviveMode:
                objectives = "Objective: Survive " + MissionData.GetConditionToPassSurvive(mission.Difficulty, mission.Nr) + " seconds.";
                break;
            case GameModeEnum.KillBoss:
                objectives = "Objective: Kill Boss.";
                break;
        }
        // Rewards are the values the marker cached in its own Init, not a fresh table read.
        this.missionpopup.SetInfo(mission.MissionName, mission.Desc, objectives, mission.RewardsNormalCoinss, mission.RewardsGoldCoins, mission.Difficulty, mission.Nr, mission.NrTxt);
    }

    /// <summary>
    /// Builds the popup from a mission number alone. Nr is passed as both the row and the display
    /// number, and the name and description always come from MissionData, even for a boss.
    /// </summary>
    public void InitMissionPopup(int Nr, GameModeEnum GameMode, GameDifficultyEnum Difficulty)
    {
        string objectives = string.Empty;
        switch (GameMode)
        {
            case GameModeEnum.KillMode:
                objectives = "Objective: " + MissionData.GetConditionToPassKillMode(Difficulty, Nr) + " Kills.";
                break;
            case GameModeEnum.SurviveMode:
                objectives = "Objective: Survive " + MissionData.GetConditionToPassSurvive(Difficulty, Nr) + " seconds.";
                break;
            case GameModeEnum.KillBoss:
                objectives = "Objective: Kill Boss.";
                break;
        }
        int RewardsNormal;
        int RewardsGold;
        // Boss rewards come from BossMissionsData; rewards for the other modes come from the
        // mission table.
        if (GameMode != GameModeEnum.KillBoss)
        {
            RewardsNormal = MissionData.GetNormalCoinsReward(Difficulty, Nr);
            RewardsGold = MissionData.GetGoldCoinsReward(Difficulty, Nr);
        }
        else
        {
            RewardsNormal = BossMissionsData.GetNormalCoinsReward(Difficulty, Nr);
            RewardsGold = BossMissionsData.GetGoldCoinsReward(Difficulty, Nr);
        }
        this.missionpopup.SetInfo(MissionData.GetMissionName(Nr), MissionData.GetMissionDesc(Nr), objectives, RewardsNormal, RewardsGold, Difficulty, Nr, Nr);
    }
}
