/// <summary>
/// Two profile sections: PROFIL (0) and ACHIEVEMENTS (1).
/// </summary>
public enum ProfilEnum
{
    PROFIL, 
    ACHIEVEMENTS
}
