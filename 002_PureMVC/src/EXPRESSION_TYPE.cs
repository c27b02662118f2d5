/// <summary>
/// Emote kinds numbered from zero; new ones go after the last.
/// </summary>
public enum EXPRESSION_TYPE
{   // 表情类型
    LAUGH = 0,     //笑
    CRY,                //哭
}
