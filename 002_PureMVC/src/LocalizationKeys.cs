/// <summary>
/// Constant key strings kept in one place; being const, they are compiled into each caller.
/// </summary>
public static class LocalizationKeys
{
    public const string LANGUAGE = "Language";

    public const string ATTENDANCE = "attendance";

    public const string ACTIVITY = "activity";

    public const string RANK = "rank";

    public const string FCHARGE = "fcharge";
}
