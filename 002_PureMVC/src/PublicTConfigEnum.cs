/// <summary>
/// Ids of Public_config values.
/// </summary>
public enum PublicTConfigEnum
{
    CARD_UNLOCK_DIAMOND = 21,
}
