/// <summary>
/// Two currency kinds: GoldCoins (0) and NormalCoins (1).
/// </summary>
public enum CurrencyEnum
{
    GoldCoins,
    NormalCoins
}
