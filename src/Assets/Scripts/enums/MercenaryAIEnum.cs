/// <summary>
/// Mercenary behaviour states: SCANING, SHOOTING, RELOAD and DEAD, valued 0 to 3.
/// </summary>
public enum MercenaryAIEnum
{
    SCANING, SHOOTING, RELOAD, DEAD
}
