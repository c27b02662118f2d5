/// <summary>
/// Why an item can't be bought, as the PublicTextConfig id of its tip; zero means it can.
/// </summary>
public enum ErrorCode
{
    GOLD = 7001,
    JEWEL = 7002,
}
