/// <summary>
/// 传递打开界面数据
/// </summary>
public class ShowWindowData
{
    public bool cancelRefreshSequence;

    public object data;

    /// <summary>
    /// Wraps any payload; cancelRefresh defaults to false, so the flag is set only when a caller
    /// asks for it.
    /// </summary>
    public static ShowWindowData Create(object value, bool cancelRefresh = false)
    {
        return new ShowWindowData() { data = value, cancelRefreshSequence = cancelRefresh };
    }
}
