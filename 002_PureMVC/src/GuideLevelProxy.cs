/*
 * Runs the guide level. EnterLevelScene loads level 38101 whatever data is passed in, then asks
 * for that level's scene to load. InitLevelScene triggers the first-role-card guide and opens the
 * level panel. Update ends the level once the distance moved passes 350 while the level is
 * started. StartLevelResult unloads the scene, triggers the guide-level step and opens the guide
 * result panel.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;

public class GuideLevelProxy : BaseLevelProxy
{
    public static string Proxy_Name = "GuideLevelProxy";
    public GuideLevelProxy() : base(Proxy_Name)
    {

    }

    public override void EnterLevelScene(LevelData data = null)
    {
        LevelDataProxy levelDataProxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        data = levelDataProxy.GetLevelData(38101);
        base.EnterLevelScene(data);
        SceneData sData = levelDataProxy.GetSceneData(data.sceneId);

        SendNotification("START_LOAD_SCENE", sData);
    }
    

    public override void InitLevelScene()
    {
        base.InitLevelScene();
        GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.GET_FIRST_ROLE_CARD);
        GlobalFunctions.OpenPanel(WindowID.WindowID_LevelPanel, new LevelPanelInfo{levelId = 38101});

    }

    protected override void Update()
    {
        base.Update();
        if (m_bStart)
        {
            // The test is strictly greater, so a MoveDis of exactly 350 does not end the level.
            if (MoveDis > 350f)
            {
                OnLevelEnd();
            }
        }
    }

    public override void StartLevelResult(int result)
    {

        // Completion is reported only for level types other than PT.
        if (m_LevelData.levelType != (int)LevelType.PT)
        {
            DCLevels.complete(m_LevelData.levelId.ToString());
        }

        SendNotification("UNLOAD_SCENE");
        GlobalVariables.CurChooseZoneId = 0;
        GlobalFunctions.GetProxy<GuideProxy>().CheckStepTigger(EVENT_GUIDE_TYPE.GUIDE_LEVEL);
        GlobalFunctions.SendMsg("1049");
        GlobalFunctions.OpenPanel(WindowID.WindowID_GuildResultPanel);
    }
    
}
