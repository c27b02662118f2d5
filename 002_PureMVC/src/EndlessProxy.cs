/*
 * Drives an endless level. Entering looks up the scene and asks for it to load, and init opens the
 * level panel. A finished run either reports to the server or, when offline, shows the endless
 * result at once. Guide progress for finishing the endless scene is checked after either path.
 */
#region

using PureMVC.Interfaces;

#endregion

public class EndlessProxy : BaseLevelProxy
{
    public static string Proxy_Name = "EndlessProxy";

    public EndlessProxy()
        : base(Proxy_Name)
    {
    }

    public override void EnterLevelScene(LevelData data = null)
    {
        base.EnterLevelScene(data);
        LevelDataProxy lProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        SceneData sData = lProxy.GetSceneData(data.sceneId);
        SendNotification("START_LOAD_SCENE", sData);
    }

    public override void InitLevelScene()
    {
        base.InitLevelScene();
        GlobalFunctions.OpenPanel(WindowID.WindowID_LevelPanel);
    }

    public override void StartLevelResult(int result)
    {
        base.StartLevelResult(result);
        if (!GlobalVariables.beOffline)
        {
            SendCollect(0);
            GlobalFunctions.SendMsg("4003");
        }
        else
        {
            // Offline, the result panel opens directly from the proxy that LevelCommand holds,
            // with no server reply to wait for.
            EndlessProxy proxy = LevelCommand.m_Proxy as EndlessProxy;
            proxy.OnReceivedEndlessRank();
        }
        GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.FINISH_ENDLESS_SCENE);
    }

    /// <summary>
    /// 收到结算消息
    /// </summary>
    public void OnReceivedEndlessRank()
    {
        // Score and reward are rounded up, so 12.2 becomes 13.
        var score = (int)System.Math.Ceiling(m_ScoreNum);
        var reward = (int)System.Math.Ceiling(m_RewardNum);
        GlobalFunctions.OpenPanel(WindowID.WindowID_EndlessPanel, new[] { score, reward });
    }

    public override void OnAppPauseOperate()
    {
        if (m_bStart && m_bIsRun)
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_PausePanel, true);
            GlobalFunctions.SetGamePause(GlobalVariables.bIsPause);
        }
    }
}
