/// <summary>
/// Fade phases with implicit values zero to two in declared order.
/// </summary>
public enum FadeStatus
{
    FadeIn,
    FadeWaiting,
    FadeOut,
}
