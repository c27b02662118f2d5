/// <summary>
/// Ways a card gets unlocked, with obtaining it as the default.
/// </summary>
public enum CardUnlockType
{
    GetToUnlock = 0,
    ConditionToUnlock,
    MoneyToUnlock,
}
