/// <summary>
/// Record for one card breakthrough step: the card, an index and its material list.
/// </summary>
public struct CardEatLevelUpInfo
{                                                                                                   
    public int id;
    public short index;
    public string eatCardStr;           // 突破材料列表. 格式:[{id:1,c:2},{id:3,c:1}]
}
