/// <summary>
/// Shop sections ITEMS, BOOSTS and BANK, valued 0 to 2.
/// </summary>
public enum ShopEnum
{
    ITEMS, BOOSTS,BANK
}
