/// <summary>
/// Colors for in-scene tips, with blue as the zero default.
/// </summary>
public enum SceneTipColor
{
    Blue = 0,
    Yellow,
}
