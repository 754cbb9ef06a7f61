/// <summary>
/// Boss behaviour states: movement, attacking, throwing, stopping and dying.
/// </summary>
public enum BossAI
{
    MoveToPlayer, MoveFromPlayer,
    MoveLeft, MoveRight,
    Atack, Stop,
    Throw, Dying
}
