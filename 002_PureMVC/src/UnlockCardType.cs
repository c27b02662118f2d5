/// <summary>
/// Unlock_Config types; LevelId lists its three param ids as album photos.
/// </summary>
public enum UnlockCardType
{
    LevelId = 1,
}
