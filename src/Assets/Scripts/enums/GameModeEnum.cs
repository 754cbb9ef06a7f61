/// <summary>
/// Game modes: Nope is 0, then three modes, then Random at 4.
/// </summary>
public enum GameModeEnum
{
    Nope, KillMode, SurviveMode, KillBoss, Random
}
