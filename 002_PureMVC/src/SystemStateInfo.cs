/// <summary>
/// Serializable on and off switches for effects and music.
/// </summary>
[System.Serializable]
public class SystemStateInfo
{
    public bool EffIsOpen;
    public bool MusicIsOpen;
}
