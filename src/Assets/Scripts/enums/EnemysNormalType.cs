/// <summary>
/// Nine normal enemy types, EnemyT1 to EnemyT9, valued 0 to 8.
/// </summary>
public enum EnemysNormalType
{
    EnemyT1,EnemyT2,EnemyT3,EnemyT4,EnemyT5,EnemyT6,EnemyT7,EnemyT8,EnemyT9
}
