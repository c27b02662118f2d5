/// <summary>
/// Purchase contexts, with None at zero and revive last at five.
/// </summary>
public enum PayType
{
    None = 0,
    Shop,
    Gift,
    Leader,
    Vip,
    Revive,        //复活
}
