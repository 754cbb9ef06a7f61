/*
 * A clickable map marker for one mission. Init fills the marker from mission table row Nr and
 * rolls a game mode by weighted chance on every call. It rolls a difficulty only once and saves
 * it, so the marker keeps its difficulty and colour across sessions. A click shrinks the marker,
 * opens the popup through the menu controller and records this mission in MissionData as the one
 * to run. Once started, the arrow animation repeats on its own: two iTween moves chained through
 * oncomplete callbacks, with a random pause of 3 to 5 seconds between rounds.
 */
using System;
using UnityEngine;

public class MissionOnMap : MonoBehaviour, IClickable
{
    public int Nr;
    public string MissionName;
    public string Desc;
    public int RewardsNormalCoinss;
    public int RewardsGoldCoins;
    public GameModeEnum GameMode;
    public GameDifficultyEnum Difficulty;
    public Texture PhotoTexture;
    public MissionController missionontroller;
    public MenuController menucontroller;
    public GameObject[] ObjectsToColor;
    public GameObject Center;
    public GameObject Arrows;
    public GameObject ArrowL;
    public GameObject ArrowR;
    public GameObject ArrowU;
    public GameObject ArrowD;

    public MissionOnMap(int nr)
    {
        this.Nr = nr;
    }

    public MissionOnMap(int nr, string name, string desc, int normcoins, int goldcoins, GameModeEnum gamemode, GameDifficultyEnum gamedifficulty, MissionController controller)
    {
        this.Nr = nr;
        this.MissionName = name;
        this.Desc = desc;
        this.RewardsNormalCoinss = normcoins;
        this.RewardsGoldCoins = goldcoins;
        this.GameMode = gamemode;
        this.Difficulty = gamedifficulty;
        this.missionontroller = controller;
    }

    public void Init()
    {
        this.MissionName = MissionData.GetMissionName(this.Nr);
        this.Desc = MissionData.GetMissionDesc(this.Nr);
        // A stored value of 0 means no difficulty has been saved yet for this row.
        this.Difficulty = MissionData.GetMissionDiff(this.Nr);

        // The mode is rolled again on every Init and is never saved, unlike the difficulty.
        this.RandMissionMode();
        // Only an unsaved difficulty is rolled, and the result is stored at once so later Inits
        // reuse it.
        if (this.Difficulty == 0)
        {
            this.RandGameDifficulty();
            MissionData.SetMissionDiff(this.Nr, this.Difficulty);
        }

        // Tints every sprite in ObjectsToColor by difficulty; any other value leaves the colours
        // unchanged.
        switch (this.Difficulty)
        {
            case GameDifficultyEnum.Easy:
                for (int index = 0; index < this.ObjectsToColor.Length; ++index)
                {
                    this.ObjectsToColor[index].GetComponent<SpriteRenderer>().color = new Color(0.94f, 0.79f, 0.1f);
                }
                break;
            case GameDifficultyEnum.Medium:
                for (int index = 0; index < this.ObjectsToColor.Length; ++index)
                {
                    this.ObjectsToColor[index].GetComponent<SpriteRenderer>().color = new Color(0.91f, 0.59f, 0.08f);
                }
                break;
            case GameDifficultyEnum.Hard:
                for (int index = 0; index < this.ObjectsToColor.Length; ++index)
                {
                    this.ObjectsToColor[index].GetComponent<SpriteRenderer>().color = new Color(0.72f, 0.01f, 0.01f);
                }
                break;
        }

        // Rewards are read only after the difficulty is settled, because the table keeps a
        // separate column for each difficulty.
        this.RewardsNormalCoinss = MissionData.GetNormalCoinsReward(this.Difficulty, this.Nr);
        this.RewardsGoldCoins = MissionData.GetGoldCoinsReward(this.Difficulty, this.Nr);
    }

    /// <summary>
    /// Weighted pick: the integer Random.Range excludes its upper bound, so the roll runs from 0 to
    /// the sum minus 1 and is then walked through the weights in order. Example: with weights 50,
    /// 30 and 20, a roll of 65 is not below 50, becomes 15 and is below 30, so the mode is
    /// SurviveMode. A weight of 0 is never chosen while the sum is above 0.
    /// </summary>
    private void RandMissionMode()
    {
        int KillModeChance = MissionData.GetKillModeChance(this.Nr);
        int SurviveChance = MissionData.GetSurviveChance(this.Nr);
        int KillBossChance = MissionData.GetKillBossChance(this.Nr);
        int random = UnityEngine.Random.Range(0, KillModeChance + SurviveChance +KillBossChance);
        if (random < KillModeChance)
            this.GameMode = GameModeEnum.KillMode;
        else
        {
            random -= KillModeChance;
            if (random < SurviveChance)
                this.GameMode = GameModeEnum.SurviveMode;
            else
                this.GameMode = GameModeEnum.KillBoss;
        }
    }

    /// <summary>
    /// Same weighted pick as RandMissionMode, over the easy, medium and hard weights.
    /// </summary>
    private void RandGameDifficulty()
    {
        int EasyChance = MissionData.GetEasyChance(this.Nr);
        int MediumChance = MissionData.GetMediumChance(this.Nr);
        int HardChance = MissionData.GetHardChance(this.Nr);
        int random = UnityEngine.Random.Range(0, EasyChance + MediumChance + HardChance);
        if (random < EasyChance)
        {
            this.Difficulty = GameDifficultyEnum.Easy;
        }
        else
        {
            random -= EasyChance;
            if (random < MediumChance)
                this.Difficulty = GameDifficultyEnum.Medium;
            else
                this.Difficulty = GameDifficultyEnum.Hard;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// The marker and the popup animate together: Center shrinks over 0.6 s, Arrows over 0.3 s, and
    /// ShowPopup restores both one second later. StartMission receives Nr as both the mission
    /// number and the display number.
    /// </summary>
    public float Clicked()
    {
        iTween.ScaleTo(this.Center, Vector3.zero, 0.6f);
        iTween.ScaleTo(this.Arrows, Vector3.zero, 0.3f);
        this.menucontroller.ShowMissionPopup();
        MissionData.StartMission(this.Nr, this.Nr, this.Difficulty, this.GameMode);
        // Invoke finds ShowPopup by name, so renaming that method breaks this call without a
        // compile error.
        this.Invoke("ShowPopup", 1f);
        return 0.5f;
    }

    private void ShowPopup()
    {
        iTween.ScaleTo(this.Center, Vector3.one, 0.3f);
        iTween.ScaleTo(this.Arrows, Vector3.one, 0.3f);
    }

    /// <summary>
    /// Starts the arrow cycle: waits a random 3 to 5 seconds, then runs one round.
    /// </summary>
    public void ArrowAnimation()
    {
        float time = UnityEngine.Random.Range(3f, 5f);
        this.Invoke("StartArrowAnimation", time);
    }

    public void StartArrowAnimation()
    {
        // Only ArrowD carries the oncomplete callback. All four moves last 0.2 s, so ArrowD
        // finishing stands for the whole group. The callback is sent by name to this gameObject,
        // so EndArrowAnimation must keep its name.
        iTween.MoveTo(this.ArrowD, iTween.Hash(new object[12]
        {
      "position",
      new Vector3(-1f, -15f, 0.0f),
      "time",
      0.2f,
      "islocal",
      true,
      "oncomplete",
      "EndArrowAnimation",
      "easetype",
      iTween.EaseType.easeOutQuad,
      "oncompletetarget",
      this.gameObject
        }));
        iTween.MoveTo(this.ArrowU, iTween.Hash(new object[8]
        {
      "position",
      new Vector3(1f, 15f, 0.0f),
      "time",
      0.2f,
      "islocal",
      true,
      "easetype",
      iTween.EaseType.easeOutQuad
        }));
        iTween.MoveTo(this.ArrowR, iTween.Hash(new object[8]
        {
      "position",
      new Vector3(15f, -1f, 0.0f),
      "time",
      0.2f,
      "islocal",
      true,
      "easetype",
      iTween.EaseType.easeOutQuad
        }));
        iTween.MoveTo(this.ArrowL, iTween.Hash(new object[8]
        {
      "position",
      new Vector3(-15f, -1f, 0.0f),
      "time",
      0.2f,
      "islocal",
      true,
      "easetype",
      iTween.EaseType.easeOutQuad
        }));
    }

    /// <summary>
    /// Pushes the arrows back out to 25 units, and ArrowD's callback re-enters ArrowAnimation. That
    /// closes the loop: pause, in to 15, out to 25, pause again.
    /// </summary>
    public void EndArrowAnimation()
    {
        iTween.MoveTo(this.ArrowD, iTween.Hash(new object[12]
        {
      "position",
      new Vector3(-1f, -25f, 0.0f),
      "time",
      0.2f,
      "islocal",
      true,
      "oncomplete",
      "ArrowAnimation",
      "easetype",
      iTween.EaseType.easeInQuad,
      "oncompletetarget",
      this.gameObject
        }));
        iTween.MoveTo(this.ArrowU, iTween.Hash(new object[8]
        {
      "position",
      new Vector3(1f, 25f, 0.0f),
      "time",
      0.2f,
      "islocal",
      true,
      "easetype",
      iTween.EaseType.easeInQuad
        }));
        iTween.MoveTo(this.ArrowR, iTween.Hash(new object[8]
        {
      "position",
      new Vector3(25f, -1f, 0.0f),
      "time",
      0.2f,
      "islocal",
      true,
      "easetype",
      iTween.EaseType.easeInQuad
        }));
        iTween.MoveTo(this.ArrowL, iTween.Hash(new object[8]
        {
      "position",
      new Vector3(-25f, -1f, 0.0f),
      "time",
      0.2f,
      "islocal",
      true,
      "easetype",
      iTween.EaseType.easeInQuad
        }));
    }
}
