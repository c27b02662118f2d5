/// <summary>
/// Plain card data records; CardInfo extends the serializable CardResult with a group id.
/// </summary>
public class CardPutOnData
{
    public int configId;
    public short type;
}

[System.Serializable]
public class CardResult
{
    public int configId;
    public int cardstar;
    public int cardexp;
    public short Carried;
    public short StateType;
    public bool IsNew { get; set; }
    public bool IsLevelUp { get; set; }
}
[System.Serializable]

public class CardInfo : CardResult
{
    public int groupId;

    public override string ToString()
    {
        // Joins four fields, e.g. configId 101, star 3, exp 50 and Carried 1 give "101_3_50_1";
        // groupId and the flags are left out.
        return configId + "_" + cardstar + "_" + cardexp + "_" + Carried;
    }
}
