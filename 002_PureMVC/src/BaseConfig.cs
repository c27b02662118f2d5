/// <summary>
/// Contract for a configuration object prepared through one parameterless Init call.
/// </summary>
public interface BaseConfig
{
    void Init();
}
