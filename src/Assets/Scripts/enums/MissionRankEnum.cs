/// <summary>
/// Mission ranks from S to D, with S at 0 and D at 4.
/// </summary>
public enum MissionRankEnum
{
    S,A,B,C,D
}
