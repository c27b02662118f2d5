/// <summary>
/// Small record passed for one card level step, carrying the card, an index and a change code.
/// </summary>
public struct CardLevelUpInfo
{
    public int id;
    public short index;
    public short type;         //type: 0增加1个星星DATA，1减少一个星星DATA，2移除所有卡GUI
}
