/*
 * Starts the game in two phases that share one list of config proxies. StartGame does its work
 * only on the first call: it fills the list and opens the loading panel. StartResCheck later
 * passes that list to LoadingProxy, whose completion callback calls EnterGame. StartResCheck
 * therefore depends on StartGame having run first, or the list it hands over is empty. EnterGame
 * settles offline mode, restores local role and card records when offline, applies saved sound
 * settings and opens the login panel.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using PureMVC.Patterns;

public class GameProxy : Proxy
{
    public static string Proxy_Name = "GameProxy";
    public GameProxy() : base(Proxy_Name) { }
    
    /// <summary>
    /// Filled only by InitConfigProxy and read by LoadConfig; it holds the proxies whose config
    /// LoadingProxy is asked to load.
    /// </summary>
    private List<IConfigProxy> configProxyList = new List<IConfigProxy>();
    private bool m_IsStart;

    public void StartGame()
    {
        // The flag makes repeat calls do nothing, so the proxies are not added to configProxyList
        // a second time.
        if (!m_IsStart)
        {
            m_IsStart = true;
            InitConfigProxy();
            GlobalFunctions.OpenPanel(WindowID.WindowID_LoadingPanel);

        }
    }

    public void StartResCheck()
    {
        LoadConfig();
    }

    /// <summary>
    /// 初始化配置代理对象
    /// </summary>
    private void InitConfigProxy()
    {
        // A proxy left out of this list is not passed to LoadingProxy by LoadConfig.
        configProxyList.Add(GlobalFunctions.GetProxy<EnemyProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<LevelDataProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<TaskProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<CardProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<SkillProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<ItemProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<PublicTConfigProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<UnlockProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<ShopProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<RoleProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<RankProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<FashionProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<SignInProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<GuideProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<AthleticsProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<GiftProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<AnaProxy>());
        configProxyList.Add(GlobalFunctions.GetProxy<VersionProxy>());

    }

    private void LoadConfig()
    {
        GlobalFunctions.GetProxy<LoadingProxy>().StartLoadConfig(configProxyList, () =>
        {
            EnterGame();
            return true;
        });
    }

    /// <summary>
    /// 进游戏主界面
    /// </summary>
    public void EnterGame()
    {
        Debug.Log("游戏启动成功");
        GlobalVariables.LoginName = PlayerPrefs.GetString("game_acc_str");
        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();

        // Offline mode is sticky: once set it stays set. Only while it is unset is it taken from
        // reachability, so NotReachable switches the game offline.
        if (!GlobalVariables.beOffline)
            GlobalVariables.beOffline = Application.internetReachability == NetworkReachability.NotReachable;
        if (GlobalVariables.beOffline)
        {
            roleProxy.InitRecordRole();
            GlobalFunctions.GetProxy<CardProxy>().LoadCardRecord();
            // When the restored record has no role (id 0 or below), a new RoleData with these
            // starting values replaces it, for example gold 10000 and level 1.
            if (GlobalFunctions.GetRoleData().id <= 0)
            {
                RoleData roleData = new RoleData();
                roleData.power = 20;
                roleData.gold = 10000;
                roleData.rdiamond = 20;
                roleData.diamond = 20;
                roleData.roleId = 90001;
                roleData.exp = 0;
                roleData.level = 1;

                roleProxy.GetRoleData = roleData;
            }
        }

        // Runs in both online and offline mode. When nothing is stored under System_re, the sound
        // and effect flags keep their current values.
        SystemStateInfo info = roleProxy.GetStateObj.LoadData<SystemStateInfo>("System_re");
        if (info != null)
        {
            GlobalVariables.RUNGAME_SOUND = info.MusicIsOpen;
            GlobalVariables.RUNGAME_SEFF = info.EffIsOpen;
        }

        GlobalFunctions.OpenPanel(WindowID.WindowID_LoginPanel);
    }
}
