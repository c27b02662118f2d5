/// <summary>
/// Stage modes with explicit values one to three and NONE at zero.
/// </summary>
public enum LevelType
{   // 关卡类型
	NONE				= 0,
    PT					= 1,		// 普通
    WJ					= 2,		// 无尽
    TZ                  = 3,        // 挑战
}
