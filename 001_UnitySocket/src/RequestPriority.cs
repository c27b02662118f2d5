/// <summary>
/// Request priority levels; ResourceLoader multiplies the value by 100000, so a higher number is
/// loaded before a lower one.
/// </summary>
public class RequestPriority
{
    public const int HIGH = 3; 
    public const int NORMAL = 2;
    public const int LOW = 1;
}
