/// <summary>
/// Enemy colour variants, with Normal as the zero default.
/// </summary>
public enum EnemyColorEnum
{
    Normal, Green, Yellow,Violet,Red
}
