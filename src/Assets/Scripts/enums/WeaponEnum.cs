/// <summary>
/// Weapon slot: Primary (0) or Secondary (1).
/// </summary>
public enum WeaponEnum
{
    Primary, Secondary
}
