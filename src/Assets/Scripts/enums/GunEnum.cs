/// <summary>
/// Weapon state: either ReadyToShot (0) or Reloading (1).
/// </summary>
public enum GunEnum
{
    ReadyToShot, Reloading
}
