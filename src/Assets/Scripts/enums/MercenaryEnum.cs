/// <summary>
/// Five mercenary identifiers whose explicit values 0 to 4 follow their order.
/// </summary>
[System.Serializable]
public enum MercenaryEnum
{
    MERCENARY1=0, MERCENARY2=1, MERCENARY3=2, MERCENARY4=3, MERCENARY5=4
}
