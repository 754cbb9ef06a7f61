/// <summary>
/// Two bank item kinds, with implicit values 0 and 1.
/// </summary>
public enum BankItemEnum
{
    GoldCoins,
    NormalCoinss
}
