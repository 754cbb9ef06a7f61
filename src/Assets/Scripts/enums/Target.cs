/// <summary>
/// Target kinds: PLAYER (0) or MERCENARY (1).
/// </summary>
public enum Target
{
    PLAYER, MERCENARY
}
