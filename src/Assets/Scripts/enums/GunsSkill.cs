/// <summary>
/// Gun skill kinds, with NORMAL as the zero default.
/// </summary>
[System.Serializable]
public enum GunsSkill
{
    NORMAL,SHOTGUN, MASSDESTRUCTION, AUTOAIM
}
