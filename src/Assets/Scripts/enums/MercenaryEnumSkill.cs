/// <summary>
/// Mercenary skills: NONE is 0, followed by four skill bonuses.
/// </summary>
[System.Serializable]
public enum MercenaryEnumSkill
{
    NONE, HEALTH_REGENERATION, REDUCE_DAMAGE, DAMAGE_BONUS, EXTRA_CASH
}
