/// <summary>
/// Causes of a runner's death, with collision at zero as default.
/// </summary>
public enum DEAD_TYPE
{	// 死亡类型
    COLLISTION_DEAD = 0,	
    TREAD_DEAD,		
    FALL_DEAD,		
    SKILLEFFECT_DEAD,		
    AIR_COLLISTION_DEAD,	// collision while in the air
}
