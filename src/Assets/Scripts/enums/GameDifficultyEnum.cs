/// <summary>
/// Difficulty levels; Random is given Nope's value 0, so the two compare equal.
/// </summary>
public enum GameDifficultyEnum
{
    Nope, Easy, Medium, Hard, Random = Nope
}
