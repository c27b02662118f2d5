/*
 * Registers a fixed list of screen and scene mediators with the facade in one pass when the
 * command runs. Each RegisterMediator call hands a newly created mediator to the PureMVC view,
 * which from then on delivers the notifications that mediator lists as its interests. Because of
 * this, screens can react to notifications only after this command has executed. The work is a
 * flat sequence with no branching and no state of its own.
 */
using PureMVC.Interfaces;
using UnityEngine;

/// <summary>
/// Stateless command: the constructor does nothing and all work happens in Execute, so an instance
/// needs no setup before it runs.
/// </summary>
public class ViewPrepCommand : PureMVC.Patterns.SimpleCommand
{
    #region Public interface (of this Command instance)
    //------------------------------------
    //处理所有界面数据
    public ViewPrepCommand()
    {
    }
    #endregion
    #region Command Members

    /// <summary>
    /// Ignores the notification's name and body, so the outcome is the same whatever triggers it.
    /// PureMVC runs each mediator's OnRegister during its RegisterMediator call, so a mediator
    /// whose OnRegister depends on another already being registered must appear after it in this
    /// list.
    /// </summary>
    public override void Execute(INotification notification)
    {
        Facade.RegisterMediator(new UIControlMediator());
        Facade.RegisterMediator(new DynamicSceneMediator());
        Facade.RegisterMediator(new MainPanelMediator());
        Facade.RegisterMediator(new LoginPanelMediator());
        Facade.RegisterMediator(new LoadingMediator());
        Facade.RegisterMediator(new TopBarPanelMediator());
        Facade.RegisterMediator(new LevelPanelMediator());
        Facade.RegisterMediator(new StagePreparePanelMediator());
        Facade.RegisterMediator(new LevelResultPanelMediator());
        Facade.RegisterMediator(new RevivePanelMediator());
        Facade.RegisterMediator(new CardOperatePanelMediator());
        Facade.RegisterMediator(new AlbumCardPanelMediator());
        Facade.RegisterMediator(new SceneMediator());
        Facade.RegisterMediator(new SelectRoleMediator());
        Facade.RegisterMediator(new CardCombinePanelMediator());
        Facade.RegisterMediator(new CardDetailPanelMediator());
        Facade.RegisterMediator(new CardUpgradePanelMediator());
        Facade.RegisterMediator(new ShopPanelMediator());
        Facade.RegisterMediator(new SelectRoleMediator());
        Facade.RegisterMediator(new RoleUpLvMediator());
        Facade.RegisterMediator(new RankPanelMediator());
        Facade.RegisterMediator(new AccountUpgradePanelMediator());
        Facade.RegisterMediator(new EmailMediator());
        Facade.RegisterMediator(new ActivityPanelMediator());
        Facade.RegisterMediator(new EndlessPanelMediator());
        Facade.RegisterMediator(new SceneTipTextPanelMediator());
        Facade.RegisterMediator(new FriendMediator());
        Facade.RegisterMediator(new FriendRePanelMediator());
        Facade.RegisterMediator(new FashionShopPanelMediator());
        Facade.RegisterMediator(new AthleticsPanelMediator());
        Facade.RegisterMediator(new AthleticsPreparePanelMediator());
        Facade.RegisterMediator(new AthleticsMatchPanelMediator());
        Facade.RegisterMediator(new SignInPanelMediator());
        Facade.RegisterMediator(new GetAwardPanelMediator());
        Facade.RegisterMediator(new NoticePanelMediator());
        Facade.RegisterMediator(new VipPanelMediator());
        Facade.RegisterMediator(new LotteryCardPanelMediator());
        Facade.RegisterMediator(new GuideAnimationMediator());
        Facade.RegisterMediator(new UI_StageZonePanelMediator());
        Facade.RegisterMediator(new AdventurePreparePanelMediator());
        Facade.RegisterMediator(new RechargePanelMediator());
        Facade.RegisterMediator(new ResourceLoadPanelMediator());
        Facade.RegisterMediator(new RunWaitingPanelMediator());
        Facade.RegisterMediator(new FailResultPanelMediator());
        Facade.RegisterMediator(new StarRewardPanelMediator());
        Facade.RegisterMediator(new LevelPreparePanelMediator());
        Facade.RegisterMediator(new AccountNamePanelMediator());
        Facade.RegisterMediator(new DialPanelMediator());
        Facade.RegisterMediator(new AchieveTipsPanelMediator());
        Facade.RegisterMediator(new GuildResultPanelMediator());
        Facade.RegisterMediator(new NomoneyPanelMediator());
        Facade.RegisterMediator(new GetGiftAwardPanelMediator());
        Facade.RegisterMediator(new ShopGiftPanelMediator());

        // The album photo mediators are registered last. Adding a screen means one more
        // RegisterMediator line here, and the new mediator needs a name not already in use, since
        // PureMVC keys registered mediators by name.
        Facade.RegisterMediator(new AlbumPhotoMediator());
        Facade.RegisterMediator(new AlbumPhotoEnjoyPanelMediator());
        Facade.RegisterMediator(new AlbumPhotoGainPanelMediator());
    }

    #endregion
}
