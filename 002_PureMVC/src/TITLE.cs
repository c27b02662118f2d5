/// <summary>
/// PublicTextConfig ids of tips.
/// </summary>
public enum TITLE
{
    DiamondDeP = 7004,      // not enough red diamonds
}
