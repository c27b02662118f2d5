/// <summary>
/// Contract for objects held in a reuse cache and notified as they enter and leave it.
/// </summary>
public interface IRecycleObject
{
    void OnEnterToCache();

    void OnExitFromCache();

    string GetName();

    void DoDestroy();
}
