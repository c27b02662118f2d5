/// <summary>
/// Guide trigger identifiers. The values are explicit and sparse, skipping nine and jumping to
/// 97–99, so stored numbers must stay fixed.
/// </summary>
public enum EVENT_GUIDE_TYPE
{
    GUIDE_LEVEL = 1,
    FINISH_TRIRD_SCENE = 2,
    FINISH_FIVE_SCENE = 3,
    FINISH_ENDLESS_SCENE = 4,
    ACCOUNT_UPGRADE = 5,
    ATHLETIC_GUIDE = 6,
    EQUIP_GUIDE = 7,
    FINISH_FIRST_SCENE = 8,
    OPEN_REVIVE_PANEL = 10,
    SIGNIN_GUIDE = 11,
    FRIEND_GUIDE = 12,

    GAINITEM_SCENE_GUIDE = 97,
    CARD_SCENE_GUIDE = 98,
    GET_FIRST_ROLE_CARD = 99,
}
