/// <summary>
/// Log of the SDK glue, written to the game's log.
/// </summary>
public static class OutLog
{
    public static void Log(string msg)
    {
        Debug.Log(msg);
    }
}
