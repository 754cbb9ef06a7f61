/// <summary>
/// Leaderboard ids with explicit values 0 to 17, grouped by comment. empty_id has no initializer,
/// so it takes the next value, 18. Adding an entry without a value just before it shifts that
/// number.
/// </summary>
public enum LeaderboardID
{
    // General
    ExampleLeaderboard = 0,

    // Perfect Achievements
    AllPerfectStarts = 1,
    AllPerfectShifts = 2,

    // Global Stats
    TotalDistance = 3,
    TotalCashEarned = 4,
    CollectedCars = 5,

    // Local Times
    Tier_1_BestTimeQuarterMile = 6,
    Tier_1_BestTimeHalfMile = 7,
    Tier_2_BestTimeQuarterMile = 8,
    Tier_2_BestTimeHalfMile = 9,
    Tier_3_BestTimeQuarterMile = 10,
    Tier_3_BestTimeHalfMile = 11,
    Tier_4_BestTimeQuarterMile = 12,
    Tier_4_BestTimeHalfMile = 13,
    Tier_5_BestTimeQuarterMile = 14,
    Tier_5_BestTimeHalfMile = 15,
    PersonalBestTimeQuarterMile = 16,
    PersonalBestTimeHalfMile = 17,

    empty_id,
}
