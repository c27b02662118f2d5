/*
 * Startup wiring on PureMVC's SimpleCommand. ControllerPrepCommand binds every notification name
 * the game uses to the command type that handles it. ModelPrepCommand creates the shared data
 * proxies and registers them. Server replies arrive under ProtocolID names with a ByteArray body,
 * and in-game events arrive under NotiConst names. The facade dispatches both kinds to the mapped
 * command, which switches on the name and forwards to a proxy. The handler commands read their
 * proxies from the facade, so both Execute methods must run before any of these notifications is
 * sent.
 */
using PureMVC.Patterns;
using PureMVC.Interfaces;


/// <summary>
/// Builds the name-to-command table. Many names share one command type, and that command tells them
/// apart with a switch on notification.Name. A name added here therefore also needs a case in that
/// switch, or the command runs and does nothing.
/// </summary>
public class ControllerPrepCommand : SimpleCommand
{
    public ControllerPrepCommand()
    {

    }
    /// <summary>
    /// Each RegisterCommand call stores a type, not an instance. PureMVC creates a new command
    /// object for every notification it dispatches, so a command keeps nothing between messages
    /// unless it uses static state, which is why LevelCommand's m_Proxy is static.
    /// </summary>
    public override void Execute(INotification notification)
    {
        // Both app start and the resource check go to GameCommand, which calls StartGame or
        // StartResCheck on GameProxy.
        Facade.RegisterCommand(NotiConst.START_GAME, typeof(GameCommand));
        Facade.RegisterCommand(NotiConst.CHECK_RES, typeof(GameCommand));
        // The login reply is the only name mapped to LoginCommand.
        Facade.RegisterCommand(ProtocolID.S2C_LOGIN_TIME, typeof(LoginCommand));
        // Level flow and in-run events all share LevelCommand. The START_* names and USE_LEVELITEM
        // choose the level proxy, and every other name here acts on whatever proxy was chosen
        // last.
        Facade.RegisterCommand(NotiConst.LOAD_SCENE_COMPLETE, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.START_LEVEL_RUN, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.START_ADVENTUROUS, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.START_ENDLESS, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.START_PK_RUN, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.START_GUILDELEVEL, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.ON_DEAD_END_LEVEL, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.HERO_TREAD_ENEMY, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.ENEMY_COLLISION_HERO, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.PICK_ONE_GOLD, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.HIT_TARGET_DEAD, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.ON_MOUSE_DOWN, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.HERO_MOVE_DISTANCE, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.REWARD_SCENE_TRIGGER, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.HERO_DEAD_ANI_FINISH, typeof(LevelCommand));
        // AnySdkCommand also sends this name after a paid revive, so LevelCommand receives it from
        // both the game and the payment path.
        Facade.RegisterCommand(NotiConst.RECEIVED_REVIVE_SUCCESS, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.ON_HERO_AIR_JUMP, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.KILL_REGION_UNIT, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.KILL_ALL_BRIDGE, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.ADD_EXTRA_POWER, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.KILL_NEAREST_UNIT, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.FALL_HERO_DEAD, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.FULL_SCREEN_THUNDER, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.ON_GUIDE_CARD_GET, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.USE_LEVELITEM, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.EXCEPTION_EXIT_LEVEL, typeof(LevelCommand));
        Facade.RegisterCommand(NotiConst.APP_PAUSE_OPERATE, typeof(LevelCommand));

        // CardCommand hands each of these ByteArray bodies to the matching CardProxy method.
        Facade.RegisterCommand(ProtocolID.S2C_CARDLIST_BYTYOE, typeof(CardCommand));
        Facade.RegisterCommand(ProtocolID.S2C_CARD_LOTTERY, typeof(CardCommand));
        Facade.RegisterCommand(ProtocolID.S2C_CARDON, typeof(CardCommand));
        Facade.RegisterCommand(ProtocolID.S2C_CARDUNLOCK, typeof(CardCommand));
        Facade.RegisterCommand(ProtocolID.S2C_CARDLEVELUP, typeof(CardCommand));
        Facade.RegisterCommand(ProtocolID.S2C_CARDCOMBINE, typeof(CardCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ADDCARD, typeof(CardCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BDLOCK_CARD, typeof(CardCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GET_NEW_CARD, typeof(CardCommand));

        // This name and the role block below go to RoleCommand. Inside it, pass replies are
        // forwarded to LevelDataProxy, task replies to TaskProxy and rank replies to RankProxy
        // rather than to RoleProxy.
        Facade.RegisterCommand(ProtocolID.S2C_PLAYER_PROS, typeof(RoleCommand));
        // The item replies sit inside the role block but go to ItemCommand, which sends all four
        // to ItemProxy.
        Facade.RegisterCommand(ProtocolID.S2C_ITEM_LIST, typeof(ItemCommand));
        Facade.RegisterCommand(ProtocolID.S2C_USEITEM, typeof(ItemCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BUYITEM, typeof(ItemCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BUYFITEM, typeof(ItemCommand));
        Facade.RegisterCommand(ProtocolID.S2C_PASS_LIST, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_UPDATE_PASS, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_CHECK_PASS, typeof(RoleCommand));
        // The generic server error reply is handled by RoleCommand as well, through
        // RoleProxy.S2cError.
        Facade.RegisterCommand(ProtocolID.S2C_ERROR, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_POWERTIME, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_JOBLIST, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BLEDDROLE_UP, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ROLE_UNLOCK, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_SELECT_ROLE, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BDUNLOCK_ROLE, typeof(RoleCommand)); 
        Facade.RegisterCommand(ProtocolID.S2C_RANKLIST, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_RECIEVE_TASK, typeof(RoleCommand));       
        Facade.RegisterCommand(ProtocolID.S2C_TASK_GET, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_RE_TASK, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_RANK_WJ_POINTS, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_WJRAN_INFO, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GETPASS_RAW, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_FREINDPASS_INFO, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GETSTARS_RAW_INFO, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GET_STARTS_RAW, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_REGISTER_TIP, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_UPDATE_NAME, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BUYPOWER, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BUYGIF, typeof(RoleCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GETZX_TASKINFO, typeof(RoleCommand));
        // In RoleCommand this reply touches no proxy: it shows a tip and reopens the login panel.
        Facade.RegisterCommand(ProtocolID.S2C_NOT_LOGIN, typeof(RoleCommand));

        // Shop replies go to ShopCommand. S2C_BUYGOLD is the exception inside it, passed to
        // RoleProxy as a player-property update.
        Facade.RegisterCommand(ProtocolID.S2C_SHOPLIST, typeof(ShopCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BUYSHOP, typeof(ShopCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BUYGOLD, typeof(ShopCommand));
        Facade.RegisterCommand(ProtocolID.S2C_SHOP_BUYRMB, typeof(ShopCommand));

        // Mail replies go to EmailCommand, which uses MailProxy.
        Facade.RegisterCommand(ProtocolID.S2C_MAILLIST, typeof(EmailCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GET_EMAILRAW, typeof(EmailCommand));
        Facade.RegisterCommand(ProtocolID.S2C_MAIL_TIP, typeof(EmailCommand));

        // Friend replies are all forwarded to FriendProxy.
        Facade.RegisterCommand(ProtocolID.S2C_GETFRIEND_LIST, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_TZ_FRINED, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ADD_FRIEND, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ADD_SENDAPP, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GET_SENDAPP, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_REMOVE_FRIEND, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GETORGIVE_POWER, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GETRAW_INFO, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GETFRI_INFO, typeof(FriendCommand));
        Facade.RegisterCommand(ProtocolID.S2C_GETRAW, typeof(FriendCommand));

        // AthleticsCommand forwards arena replies to AthleticsProxy, except UPDATEPRO, which calls
        // GlobalFunctions.SendUpdteUserPro instead.
        Facade.RegisterCommand(ProtocolID.S2C_ATHLETICS_OPENPK, typeof(AthleticsCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ATHLETICS_MATCH, typeof(AthleticsCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ATHLETICS_RESULT, typeof(AthleticsCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ATHLETICS_LOG, typeof(AthleticsCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ATHLETICS_UPDATEPRO, typeof(AthleticsCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ATHLETICS_LOTTERY_INFO, typeof(AthleticsCommand));
        Facade.RegisterCommand(ProtocolID.S2C_ATHLETICS_LOTTERY, typeof(AthleticsCommand));

        // Monthly sign-in replies go to SignInCommand.
        Facade.RegisterCommand(ProtocolID.S2C_MONTHSIGNINLIST, typeof(SignInCommand));
        Facade.RegisterCommand(ProtocolID.S2C_MONTHSIGNIN, typeof(SignInCommand));

        // VIP gift and item replies go to VipCommand.
        Facade.RegisterCommand(ProtocolID.S2C_BUY_VIPGIFT, typeof(VipCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BUY_VIPGIFT_INFO, typeof(VipCommand));
        Facade.RegisterCommand(ProtocolID.S2C_BUY_VIPITEM, typeof(VipCommand));

        // Registered under a literal string rather than a constant. AnaCommand's switch compares
        // against the same literal, so the two strings must stay identical.
        Facade.RegisterCommand("1054", typeof(AnaCommand));
        Facade.RegisterCommand(NotiConst.ADD_ANANOW, typeof(AnaCommand));

        // SDK share, payment, push and user-call events go to AnySdkCommand, which drives
        // AnySdkHandler.
        Facade.RegisterCommand(NotiConst.SDK_SHARE, typeof(AnySdkCommand));
        Facade.RegisterCommand(NotiConst.ANYSDK_PAY, typeof(AnySdkCommand));
        Facade.RegisterCommand(NotiConst.ANYSDK_PAYRESULT, typeof(AnySdkCommand));
        Facade.RegisterCommand(NotiConst.ANYSDK_XGPUSH, typeof(AnySdkCommand));
        Facade.RegisterCommand(NotiConst.ANYSDK_USER_CALLFUNC, typeof(AnySdkCommand));

    }



   
}
 
 

 

/// <summary>
/// Registers one instance of each data proxy with the facade, so commands can look them up later.
/// </summary>
internal class ModelPrepCommand : SimpleCommand
{
    public ModelPrepCommand()
    {

    }

    /// <summary>
    /// PureMVC calls OnRegister on each proxy as it is registered, so these calls run in this
    /// order. A proxy that reads another proxy while registering needs that one listed above it.
    /// </summary>
    public override void Execute(INotification notification)
    {
        Facade.RegisterProxy(new GameProxy());
        // AdventurousProxy, EndlessProxy, AthleticsProxy and GuideLevelProxy are the level proxies
        // that LevelCommand switches between. Each is created once here and reused for every run.
        Facade.RegisterProxy(new AdventurousProxy());
        Facade.RegisterProxy(new EndlessProxy());
        Facade.RegisterProxy(new HttpProxy());
        Facade.RegisterProxy(new LoginProxy());
        Facade.RegisterProxy(new LoadingProxy());
        Facade.RegisterProxy(new EnemyProxy());
        Facade.RegisterProxy(new LevelDataProxy());
        Facade.RegisterProxy(new TaskProxy());
        Facade.RegisterProxy(new SkillProxy());
        Facade.RegisterProxy(new CardProxy());
        Facade.RegisterProxy(new RoleProxy());
        Facade.RegisterProxy(new ItemProxy());
        // PublicTConfigProxy supplies the pay entries that AnySdkCommand.PayResult looks up by id.
        Facade.RegisterProxy(new PublicTConfigProxy());
        Facade.RegisterProxy(new UnlockProxy());
        Facade.RegisterProxy(new ShopProxy());
        Facade.RegisterProxy(new RankProxy());
        Facade.RegisterProxy(new MailProxy());
        Facade.RegisterProxy(new FriendProxy());
        Facade.RegisterProxy(new AthleticsProxy());
        Facade.RegisterProxy(new FashionProxy());
        Facade.RegisterProxy(new SignInProxy());   
        Facade.RegisterProxy(new VipProxy());
        Facade.RegisterProxy(new GuideProxy());
        Facade.RegisterProxy(new GuideLevelProxy());
        Facade.RegisterProxy(new GiftProxy());
        Facade.RegisterProxy(new AnaProxy());
        Facade.RegisterProxy(new VersionProxy());
    }
}
