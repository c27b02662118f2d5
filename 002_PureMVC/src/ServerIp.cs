/// <summary>
/// Selectable server targets; each member's description attribute holds the full request address
/// for that target.
/// </summary>
public enum ServerIp
{
	[EnumDescription("http://192.168.0.186:9901/logic?x=1")]
    LF,
    [EnumDescription("http://192.168.0.76:9901/logic?x=1")]
    LLX,
    [EnumDescription("http://192.168.0.175:9901/logic?x=1")]
    WXL,
    [EnumDescription("http://192.168.0.223:9901/logic?x=1")]
    LAN,
    [EnumDescription("http://203.0.113.10:9901/logic?x=1")]
    WAN,
    [EnumDescription("http://127.0.0.1:9901/logic?x=1")]
    Local,
}
