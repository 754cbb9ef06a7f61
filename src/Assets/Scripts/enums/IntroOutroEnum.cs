/// <summary>
/// Intro and outro phase, with NOPE as the zero default.
/// </summary>
public enum IntroOutroEnum
{
    NOPE, INTRO, OUTRO
}
