using Xunit;

// The data readers read the shipped tables (Resources/Data/*.txt) through Resources.Load.
public class DataTablesTests : GameTest
{
    [Fact]
    public void EnemiesAndBosses()
    {
        Assert.Equal(10f, EnemysData.GetEnemyHP(EnemysNormalType.EnemyT1, EnemyColorEnum.Normal));
        Assert.True(EnemysData.GetEnemySPD(EnemysNormalType.EnemyT1, EnemyColorEnum.Green) < EnemysData.GetEnemySPD(EnemysNormalType.EnemyT1, EnemyColorEnum.Normal));
        for (int t = 0; t < 9; t++)
            for (int c = 0; c < 5; c++)
            {
                Assert.True(EnemysData.GetEnemyHP((EnemysNormalType)t, (EnemyColorEnum)c) > 0);
                Assert.InRange(EnemysData.GetEnemyARMOR((EnemysNormalType)t, (EnemyColorEnum)c), 0, 20);
            }
        Assert.Equal(1f, AIData.GetAINormalMoveChance(1));
        Assert.Equal(0f, AIData.GetAISpecialMoveChance(1));
        Assert.True(AIData.GetAISpecialMoveChance(90) > 0);
        Assert.Equal(0.25f, BossMissionAIData.GetAIThrowChance(6));

        Assert.Equal(300, BossData.GetBossHP(1));
        Assert.Equal(25, BossData.GetBossDMG(6));
        Assert.True(BossData.GetBossIMMUNE(6) > 0 && BossData.GetBossHIT(6) > 0);
        Assert.Equal(new[] { BossAI.MoveToPlayer, BossAI.Atack, BossAI.MoveFromPlayer, BossAI.Throw, BossAI.Throw, BossAI.MoveLeft, BossAI.MoveRight },
            BossMovesData.GetBossMoves(1));
        Assert.Equal(11, BossMovesData.GetBossMovesAmount(6));
    }

    [Fact]
    public void Missions()
    {
        Assert.Equal("Frozen Tunnel", MissionData.GetMissionName(1));
        Assert.Equal(100, MissionData.GetEasyChance(1));
        Assert.Equal(0, MissionData.GetHardChance(1));
        Assert.Equal(100, MissionData.GetKillModeChance(1));
        Assert.Equal(10, MissionData.GetConditionToPassKillMode(GameDifficultyEnum.Easy, 1));
        Assert.Equal(500, MissionData.GetNormalCoinsReward(GameDifficultyEnum.Easy, 1));
        Assert.Equal(30, MissionData.GetT1Chance(1));
        Assert.Equal(0, MissionData.GetT2Chance(1));
        for (int m = 1; m <= 90; m++)
        {
            Assert.Equal(0, MissionData.GetKillBossChance(m));
            Assert.InRange(MissionData.GetZombieIDinLoader(m), 1, 45);
        }
        Assert.Equal(-2.67f, MissionData.GetMissionSPDBonus(90), 3);

        Assert.Equal("The Butcher", BossMissionsData.GetMissionName(1));
        Assert.Equal(18000, BossMissionsData.GetNormalCoinsReward(GameDifficultyEnum.Hard, 6));
        for (int b = 1; b <= 6; b++)
            Assert.True(BossMissionsData.GetMaxNormZ(b) >= BossMissionsData.GetMinAlertZ(b));
    }

    [Fact]
    public void Guns()
    {
        Assert.Equal("MAKAROV PM", GunData.GetGunName(1));
        Assert.Equal(1, GunData.GetGunLevelLock(1));
        Assert.True(GunData.GetGunCost(1, 0) + GunData.GetGunCost(1, 1) + GunData.GetGunAmmmoCost(1) <= 4500);
        Assert.Equal(GunsSkill.SHOTGUN, GunData.GetGunSkill(6));
        Assert.Equal(GunsSkill.MASSDESTRUCTION, GunData.GetGunSkill(10));
        Assert.True(GunData.GunIsPremium(15));
        Assert.False(GunData.GunIsPremium(1));
        for (int g = 1; g <= GunData.GetGunCount(); g++)
        {
            Assert.Equal(5, GunData.GetGunUpgradeCount(g));
            Assert.True(GunData.GetGunACC(g, GunData.GetGunUpgrade(g)) > 0 && GunData.GetGunOVERHEAT(g, 0) > 0);
        }
        Assert.Equal(0, GunData.GetGunCost(15, 6));
    }

    [Fact]
    public void Mercenaries()
    {
        Assert.Equal("SARGE", MercenaryData.GetMercenaryName(1));
        Assert.Equal(15, MercenaryData.GetMercenaryLevelLock(5));
        Assert.Equal(5000, MercenaryData.GetMercenaryCost(1, 0));
        Assert.Equal(1.5f, MercenaryData.GetRELOADTIME(1, 5));
        Assert.Equal(0, MercenaryData.GetMercenaryCost(5, 6));
    }

    [Fact]
    public void Slots()
    {
        Assert.Equal(21, SlotsData.GetSlotsCount());
        Assert.Equal(5, SlotsData.GetSlotsCountOnSPINWHEEL(1));
        Assert.Equal(10, SlotsData.GetSlotsCountOnSPINWHEEL(3));
        for (int w = 1; w <= 3; w++)
        {
            float sum = 0;
            for (int i = 1; i < SlotsData.GetSlotsCount(); i++)
                if (SlotsData.GetSlotSPINWHEEL(i) == w) sum += SlotsData.GetSlotCHANCE(i);
            Assert.Equal(1f, sum);
        }
        Assert.Equal(ItemEnum.GRANADE, SlotsData.GetSlotITEMENUM(11));
        Assert.Equal(-1, SlotsData.GetSlotQUANTITY(18));
    }

    [Fact]
    public void Achievements()
    {
        Assert.Equal(15, AchievementData.GetAchievementsCount(AchievementsEnum.WEAPONS));
        Assert.Equal(10, AchievementData.GetAchievementsCount(AchievementsEnum.KILLS));
        Assert.Equal(8, AchievementData.GetAchievementsCount(AchievementsEnum.BOOSTS));
        Assert.Equal("FIRST BLOOD", AchievementData.GetAchievementName(16));
        Assert.Equal("50", AchievementData.GetAchievementQUANTITY(17));
        Assert.Equal(CurrencyEnum.NormalCoins, AchievementData.GetAchievementCurrencyEnum(16));
        Assert.Equal(CurrencyEnum.GoldCoins, AchievementData.GetAchievementCurrencyEnum(33));
    }

    [Fact]
    public void Purchases()
    {
        foreach (string id in new[] { "GOLD75", "GOLD450", "GOLD1400", "GOLD4000", "GOLD7200", "SILVER37500", "SILVER225000", "SILVER700000", "SILVER2000000", "SILVER3600000" })
            Assert.True(PurchaseData.NormalPurchaseSKU(PurchaseData.GetIAPID(id)));
        Assert.Equal(75, PurchaseData.GetRealGold("GOLD75"));
        Assert.Equal(0, PurchaseData.GetRealSilver("GOLD75"));
        Assert.Equal(37500, PurchaseData.GetRealSilver("SILVER37500"));
        Assert.Equal("MostPopular", PurchaseData.GetDesc("GOLD1400"));
        Assert.Equal("SILVER700000", PurchaseData.GetIDByIAPID("silver700000"));
        Assert.Equal(4, SpecialPurchaseData.GetCount());
        Assert.Equal("weapon13", SpecialPurchaseData.GetIAPID(1));
        Assert.Equal("15", SpecialPurchaseData.GetWeaponIDByIAPID("weapon15"));
    }
}
