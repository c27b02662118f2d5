/// <summary>
/// Shop sale labels: None at zero, then three tag kinds.
/// </summary>
public enum SaleType
{
    None,
    SaleOff,
    TimeLimit,
    Recommended,
}
