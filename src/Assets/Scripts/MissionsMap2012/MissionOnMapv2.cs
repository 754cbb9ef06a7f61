/*
 * A map pin for one mission. Init settles the game mode and difficulty and loads the text and
 * difficulty from MissionData, or from BossMissionsData when Difficulty was set to Hard
 * beforehand. It then shows either a numbered mission label with a difficulty-colored pin or a
 * boss label with the red pin, and fetches the matching rewards. Mode and difficulty rolls are
 * weighted by per-mission chances from MissionData. Clicked fills the mission popup with this pin,
 * shows it and records the chosen mission in MissionData.
 */
using UnityEngine;

public class MissionOnMapv2 : MonoBehaviour, IClickable
{

    /// <summary>
    /// Nr selects the data rows, while NrTxt is only the number shown on the label.
    /// </summary>
    public int Nr =0;    
    public int NrTxt = 0;    
    public string MissionName;
    public string Desc;
    public int RewardsNormalCoinss = 0;
    public int RewardsGoldCoins = 0;

    public GameModeEnum GameMode;
    public GameDifficultyEnum Difficulty;

    public Texture PhotoTexture;
    public MissionController missionontroller;
    public MenuController menucontroller;

    public GameObject PinYellow;
    public GameObject PinOrange;
    public GameObject PinDarkOrange;
    public GameObject PinRed;

    public TextMesh MissionNo;
    public SpriteRenderer MissionNoBg;

    public MissionOnMapv2(int nr)
    {
        Nr = nr;
    }

    public MissionOnMapv2(int nr, string name, string desc, int normcoins, int goldcoins, 
        GameModeEnum gamemode, GameDifficultyEnum gamedifficulty, MissionController controller)
    {
        Nr = nr;
        MissionName = name;
        Desc = desc;
        RewardsNormalCoinss = normcoins;
        RewardsGoldCoins = goldcoins;
        GameMode = gamemode;
        Difficulty = gamedifficulty;
        missionontroller = controller;
    }

    public void Init()
    {
        // A Random mode is replaced by a rolled one in the field only; nothing here saves it to
        // MissionData.
        if (GameMode == GameModeEnum.Random)
        {
            RandMissionMode();
        }

        // Hard here marks a boss entry: its text comes from BossMissionsData, and its difficulty
        // is kept as set instead of being reloaded from MissionData.
        if (Difficulty != GameDifficultyEnum.Hard)
        {
            MissionName = MissionData.GetMissionName(Nr);
            Desc = MissionData.GetMissionDesc(Nr);

            Difficulty = MissionData.GetMissionDiff(Nr);

            // A stored Random difficulty is rolled once and written back, so later Init calls for
            // this mission get the same result.
            if (Difficulty == GameDifficultyEnum.Random)
            {
                RandGameDifficulty();
                MissionData.SetMissionDiff(Nr, Difficulty);
            }
        }
        else
        {
            MissionName = BossMissionsData.GetMissionName(Nr);
            Desc = BossMissionsData.GetMissionDesc(Nr);
        }

        // Rewards depend on the final difficulty, so they are fetched after the rolls above.
        // KillBoss always uses boss styling and BossMissionsData rewards, whatever the difficulty.
        if (GameMode != GameModeEnum.KillBoss)
        {
            MissionNo.text = "Mission no." + NrTxt.ToString();
            MissionNoBg.color = new Color(0.29f, 0.23f, 0.22f);

            switch (Difficulty)
            {
                case GameDifficultyEnum.Easy:
                    PinYellow.SetActive(true);
                    break;
                case GameDifficultyEnum.Medium:
                    PinOrange.SetActive(true);
                    break;
                case GameDifficultyEnum.Hard:
                    PinDarkOrange.SetActive(true);
                    break;
            }

            RewardsNormalCoinss = MissionData.GetNormalCoinsReward(Difficulty, Nr);
            RewardsGoldCoins = MissionData.GetGoldCoinsReward(Difficulty, Nr);
        }
        else
        {
            MissionNo.text = "Boss no." + NrTxt.ToString();
            MissionNoBg.color = new Color(0.45f, 0.04f, 0.03f);
            PinRed.SetActive(true);

            RewardsNormalCoinss = BossMissionsData.GetNormalCoinsReward(Difficulty, Nr);
            RewardsGoldCoins = BossMissionsData.GetGoldCoinsReward(Difficulty, Nr);
        }
    }

    private void RandMissionMode()
    {
        int killModeChance = MissionData.GetKillModeChance(Nr);
        int surviveChance = MissionData.GetSurviveChance(Nr);
        int killBossChance = MissionData.GetKillBossChance(Nr);
        // This is a weighted pick: with chances 50, 30 and 20, Random.Range(0, 100) gives 0–99,
        // where 0–49 is KillMode, 50–79 SurviveMode and 80–99 KillBoss.
        int sum = killModeChance+surviveChance+killBossChance;
        int rand = UnityEngine.Random.Range(0, sum);
        if (rand < killModeChance)
        {
            GameMode = GameModeEnum.KillMode;
            return;
        }
        rand = rand - killModeChance;
        if (rand < surviveChance)
        {
            GameMode = GameModeEnum.SurviveMode;
            return;
        }
        GameMode = GameModeEnum.KillBoss;

    }

    /// <summary>
    /// This is the same roll as the instance version, but it returns the mode without changing any
    /// pin.
    /// </summary>
    public static GameModeEnum RandMissionMode(int Nr)
    {
        int killModeChance = MissionData.GetKillModeChance(Nr);
        int surviveChance = MissionData.GetSurviveChance(Nr);
        int killBossChance = MissionData.GetKillBossChance(Nr);
        int sum = killModeChance + surviveChance + killBossChance;
        int rand = UnityEngine.Random.Range(0, sum);
        if (rand < killModeChance)
        {
            return GameModeEnum.KillMode;
        }
        rand = rand - killModeChance;
        if (rand < surviveChance)
        {
            return GameModeEnum.SurviveMode;
        }
        return GameModeEnum.KillBoss;

    }

    /// <summary>
    /// Uses the same weighting scheme for Easy, Medium and Hard, where Hard takes whatever remains
    /// past the first two chances.
    /// </summary>
    private void RandGameDifficulty()
    {
        int easyChance = MissionData.GetEasyChance(Nr);
        int mediumChance = MissionData.GetMediumChance(Nr);
        int hardChance = MissionData.GetHardChance(Nr);
        int sum = easyChance + mediumChance + hardChance;
        int rand = UnityEngine.Random.Range(0, sum);
        if (rand < easyChance)
        {
            Difficulty = GameDifficultyEnum.Easy;
            return;
        }
        rand = rand - easyChance;
        if (rand < mediumChance)
        {
            Difficulty = GameDifficultyEnum.Medium;
            return;
        }
        Difficulty = GameDifficultyEnum.Hard;
    }

    /// <summary>
    /// A static counterpart that returns the difficulty without changing any instance.
    /// </summary>
    public static GameDifficultyEnum RandGameDifficulty(int Nr)
    {
        int easyChance = MissionData.GetEasyChance(Nr);
        int mediumChance = MissionData.GetMediumChance(Nr);
        int hardChance = MissionData.GetHardChance(Nr);
        int sum = easyChance + mediumChance + hardChance;
        int rand = UnityEngine.Random.Range(0, sum);
        if (rand < easyChance)
        {
            return GameDifficultyEnum.Easy;
        }
        rand = rand - easyChance;
        if (rand < mediumChance)
        {
            return GameDifficultyEnum.Medium;
        }
        return GameDifficultyEnum.Hard;
    }

    public float Clicked()
    {
        // The popup is filled from this pin before it is shown, and then the mission number, label
        // number, difficulty and mode are passed to MissionData.StartMission.
        missionontroller.InitMissionPopup(this);
        menucontroller.ShowMissionPopup();
        MissionData.StartMission(Nr, NrTxt, Difficulty, GameMode);
        Invoke("ShowPopup", 1f);
        return 0.5f;
    }

    private void ShowPopup()
    {
    }
}
