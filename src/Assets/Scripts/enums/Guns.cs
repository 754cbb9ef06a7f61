/// <summary>
/// Fifteen gun identifiers, GUN_1 to GUN_15, valued 0 to 14.
/// </summary>
[System.Serializable]

public enum Guns
{
    GUN_1 ,GUN_2,GUN_3,GUN_4,GUN_5,GUN_6,GUN_7,GUN_8,GUN_9,GUN_10,GUN_11,GUN_12,GUN_13,GUN_14,GUN_15
}
