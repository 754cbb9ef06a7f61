/// <summary>
/// Weapons pane categories: Weapons, Bombs and Armors, valued 0 to 2.
/// </summary>
public enum WeaponsPaneEnum
{
    Weapons, Bombs, Armors
}
