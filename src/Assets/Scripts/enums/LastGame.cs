/// <summary>
/// Outcome of the previous game: NOPE, WIN or LOST.
/// </summary>
public enum LastGame
{
    NOPE , WIN, LOST
}
