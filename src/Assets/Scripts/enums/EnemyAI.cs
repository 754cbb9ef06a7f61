/// <summary>
/// Enemy behaviour states: walking variants, throwing, jumping, attacking, dying and being hit.
/// </summary>
public enum EnemyAI
{
  Walk , WalkZ, WalkCross, Throw, Jump,Retreat,
  Atack, Stop,
  Dying, Hited
}
