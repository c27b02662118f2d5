/// <summary>
/// Lists every sound cue, each mapped through its description attribute to an audio file name that
/// includes its extension. The values are explicit and consecutive from one to seventy-two, so
/// stored or transmitted numbers keep their meaning even if members are reordered. NONE at zero is
/// the unset default.
/// </summary>
public enum SoundType
{
    [EnumDescription("")]
    NONE = 0,
    /// <summary>
    /// Menu, login and card shop backgrounds take one to three, ahead of the stage tracks.
    /// </summary>
    [EnumDescription("Menu_loop.mp3")]
    MENU_LOOP = 1,          // 主菜单界面背景
    [EnumDescription("login.mp3")]
    LOGIN_LOOP = 2,          // 登录界面背景

    [EnumDescription("cardshop.mp3")]
    CARDSHOP_LOOP = 3,       // 卡片商店背景

    /// <summary>
    /// Three stage backgrounds take four to six, between the menu loops and INGAME_LOOP at seven.
    /// </summary>
    [EnumDescription("desert.mp3")]
    AJ = 4,                 // 埃及关卡背景
    [EnumDescription("africa.mp3")]
    NF = 5,                 // 南非关卡背景
    [EnumDescription("iceland.mp3")]
    NJ = 6,                 // 南极关卡背景

    [EnumDescription("ingame_loop.mp3")]
    INGAME_LOOP = 7,        // 游戏界面背景
    [EnumDescription("button_ok.wav")]
    PRESS_OPEN = 8,			// 按钮打开效果
    [EnumDescription("Press_close.wav")]
    PRESS_CLOSE = 9,        // 按钮关闭
                 
    [EnumDescription("u_level_up.mp3")]
    LEADERUPLV = 10,        // 主角升级
    [EnumDescription("upgrade_swipe_effect.mp3")]
    ROLEUPLV = 11,          // 角色卡升级

    [EnumDescription("u_get_coin.mp3")]
    U_GET_COIN = 12,        // 获得金币
    [EnumDescription("Menu_buy.mp3")]
    MENU_BUY = 13,          // 购买
    [EnumDescription("button_energy_purchased.mp3")]
    GETPOWER = 14,          // 获得体力
                 
    [EnumDescription("eff_openbox.mp3")]
    OPENGIFBOX = 15,        // 打开礼包
    [EnumDescription("mixsuc_l.mp3")]
    HCKP = 16,              // 获得卡片

    [EnumDescription("fapai.wav")]
    FAPAI = 17,             // 发牌音效
    /// <summary>
    /// FAPAI3 at eighteen maps to its own file, distinct from FAPAI at seventeen, rather than
    /// replaying that cue three times.
    /// </summary>
    [EnumDescription("fapai3.wav")]
    FAPAI3 = 18,            // 发牌音效三张版
    [EnumDescription("card_pack_bought.mp3")]
    OPENCARDBOX = 19,       // 购买卡片次数
    [EnumDescription("card_common_explosion.mp3")]
    FANPTPAI = 20,          // 翻普通牌音效
    [EnumDescription("card_rare_explosion.mp3")]
    FANXYPAI = 21,          // 翻稀有牌音效
    [EnumDescription("card_epic_explosion.mp3")]
    FANSSPAI = 22,          // 翻史诗牌音效
    [EnumDescription("card_reveal.mp3")]
    FANPAIBM = 23,          // 翻牌背面
    [EnumDescription("card_pack_flipped.wav")]
    ZKHK = 24,              // 桌卡后壳

    [EnumDescription("fapaib.wav")]
    FAPAIB = 25,
                 
    [EnumDescription("Card_levelup.mp3")]
    CARDUPLEVEL = 26,       // 卡片升级
    [EnumDescription("evolve_upgrade_card_dropped.wav")]
    CARDTOUCH = 27,				// 选材料
    [EnumDescription("evolve_upgrade_fill_loop.wav")]
    CARDUPPAR = 28,				// 升级气泡
    [EnumDescription("evolve_sequence_effect.mp3")]
    CARDHC = 29,				// 合成转场
    /// <summary>
    /// Shares its file with HCKP at sixteen, so renaming that file affects both cues.
    /// </summary>
    [EnumDescription("mixsuc_l.mp3")]
    CARDHCCG = 30,				// 合成成功
    /// <summary>
    /// The three HUANZHUAN cues hold consecutive values 31 to 33, each mapped to its own file.
    /// </summary>
    [EnumDescription("Tuzki_voice01.mp3")]
    HUANZHUAN1 = 31,        // 幻转音效1
    [EnumDescription("Tuzki_voice02.mp3")]
    HUANZHUAN2 = 32,        // 幻转音效2
    [EnumDescription("Tuzki_voice03.mp3")]
    HUANZHUAN3 = 33,        // 幻转音效3
                 
    [EnumDescription("item_bought.mp3")]
    BUYITEM = 34,           // 商店购买道具音效
    [EnumDescription("Press_play.wav")]
    PRESS_PLAY = 35,        // 开始游戏
    [EnumDescription("Pause.mp3")]
    PAUSE = 36,             // 暂停
    [EnumDescription("Catch_coin.wav")]
    CATCH_COIN = 37,        // 捡金币
    /// <summary>
    /// The doubled-coin cue uses a separate file rather than replaying CATCH_COIN.
    /// </summary>
    [EnumDescription("Catch_coin_x2.wav")]
    CATCH_COIN_X2 = 38,     // 双倍金币
    [EnumDescription("Catch_buff.wav")]
    CATCH_BUFF = 39,        // 捡buff
    [EnumDescription("Jump.wav")]
    JUMP = 40,              // 跳
    [EnumDescription("Jump2.wav")]
    JUMP2 = 41,             // 二次跳跃

    [EnumDescription("companion_airdash.wav")]
    HBCC = 42,              // 胡萝卜冲锋
    [EnumDescription("companion_throw.wav")]
    HBTZ = 43,              // 胡萝卜投掷
    [EnumDescription("companion_carrotbomb_shrapnel_1.wav")]
    HBZD = 44,              // 胡萝卜载弹
                 
    [EnumDescription("i_magnet.wav")]
    I_MAGNET = 45,          // 磁铁
    [EnumDescription("i_rush.wav")]
    I_RUSH = 46,            // 加速
    [EnumDescription("Item_booster.wav")]
    SDTS = 47,              // 双倍跳时机
    [EnumDescription("eff_spring.wav")]
    THXG = 48,              // 弹簧鞋跳跃
    [EnumDescription("i_invincible.wav")]
    I_INVINCIBLE = 49,      // 无敌
    
    /// <summary>
    /// SKILL at fifty is one general cue; magnet, rush and invincible have their own entries at 45,
    /// 46 and 49.
    /// </summary>
    [EnumDescription("Skill.wav")]
    SKILL = 50,
    [EnumDescription("eff_crash.wav")]
    ZXJZ = 51,              // 障碍撞击
    [EnumDescription("Fall_slam.mp3")]
    FALL_SLAM = 52,         // 跌落撞击
    [EnumDescription("Mon_smash.wav")]
    MON_SMASH = 53,         // 破怪

    [EnumDescription("Alert.wav")]
    ALERT = 54,         // 即将碰撞到怪

    [EnumDescription("r_monster_break.wav")]
    R_MONSTER_BREAK = 55,         // 撞墙升天掉地上再撞怪

    [EnumDescription("Dead.wav")]
    DEAD = 56,              // 死亡

    /// <summary>
    /// Its comment matches the level-up cues at ten and eleven, yet it maps to a different file.
    /// </summary>
    [EnumDescription("item_bigstar.mp3")]
    JSFH = 57,              // 角色升级
    [EnumDescription("r_fevertime.wav")]
    R_FEVERTIME = 58,         // 连击播报

    [EnumDescription("r_game_over.mp3")]
    R_GAME_OVER = 59,       // 再玩一次
                 
    [EnumDescription("gamelost.mp3")]
    RWSB = 60,              // 任务失败 
    [EnumDescription("r_bonus.wav")]
    R_BONUS = 61,         // 里程破n万
                 
    [EnumDescription("eff_newscore.mp3")]
    JFXJL = 62,             // 积分新纪录卡片
    [EnumDescription("mission_reward_claimed.mp3")]
    LQJSJL = 63,            // 领取结算奖励

    [EnumDescription("star_wing.wav")]
    XXCX = 64,            // 星星出现
    [EnumDescription("star_Big.wav")]
    XXQD = 65,            // 星星强度闪动

    /// <summary>
    /// Running and landing cues at sixty-six and sixty-seven use numbered file names, and no second
    /// variant is defined here.
    /// </summary>
    [EnumDescription("run_1.wav")]
    RUN_1 = 66,            // 角色跑步声
    [EnumDescription("land_1.wav")]
    LAND_1 = 67,            // 角色落地声

    [EnumDescription("skill_wind.mp3")]
    SKILL_WIND_1 = 68,            // 小飞侠飞行

    [EnumDescription("ingame_mount_effect.mp3")]
    JSQC = 69,            // 加速器音效
     [EnumDescription("Item_big.wav")]
    JSBD = 70,//角色变大
    [EnumDescription("item_big_jump1.wav")]
    JSBDHT = 71,			//道具变大和体音效
     /// <summary>
     /// JSBDHLD closes the list at seventy-two; a new cue takes seventy-three so existing values
     /// stay unchanged.
     /// </summary>
     [EnumDescription("item_big_land.wav")]
    JSBDHLD = 72,     //道具变大落地音效
}
