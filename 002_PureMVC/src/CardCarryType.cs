/// <summary>
/// Whether a card is carried; zero, the default, means not carried.
/// </summary>
public enum CardCarryType
{
    NotCarry = 0,
    Carry,
}
