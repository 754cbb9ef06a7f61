/// <summary>
/// Eleven maps, MAP1 to MAP11, with explicit values 0 to 10.
/// </summary>
public enum ScenesEnum
{
    MAP1 = 0 , MAP2 = 1 , MAP3 = 2 , MAP4 = 3, MAP5=4,MAP6=5, MAP7 = 6, MAP8 = 7, MAP9 = 8,MAP10=9 , MAP11 = 10
}
