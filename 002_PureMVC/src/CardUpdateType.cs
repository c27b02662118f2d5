/// <summary>
/// Kinds of card change, with plain Update as the zero default.
/// </summary>
public enum CardUpdateType
{
    Update = 0,//更新
    Add,      //增加
    Reduce,		//减少
    StarAdd,  //星级增加
    StarReduce, //星级减少
}
