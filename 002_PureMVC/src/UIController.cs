/*
 * Manages windows under three roots (fixed, pop-up and normal), each a child of the UI root. On
 * its first show a window is loaded from its prefab, given a depth above the panels already in its
 * root, and stored in allWindows from the base class; shownWindows tracks the windows on screen.
 * handlingList stops an id from being shown twice while its show is in progress, and CheckTopBar
 * or an early exit clears the id. Showing a window that refreshes the back sequence hides the
 * other windows and pushes a record of them for ReturnWindow. A start window clears all others
 * except a fixed few.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class UIController : UIControllerBase
{
    const string Background_Path = "ui_background/";

    /// <summary>
    /// Filled lazily by GetInstance through a scene search.
    /// </summary>
    static UIController instance;

    /// <summary>
    /// The three roots are built in InitController when null; NonSerialized keeps Unity from saving
    /// them with the component.
    /// </summary>
    [NonSerialized]
    public Transform UINormalWindowRoot;
    [NonSerialized]
    public Transform UIPopUpWindowRoot;
    [NonSerialized]
    public Transform UIFixedWidowRoot;

    /// <summary>
    /// Base depths per root. A window whose root's current max depth is below the base gets max
    /// plus base, and otherwise gets max plus 1.
    /// </summary>
    int fixedWindowDepth = 100;
    int popUpWindowDepth = 150;
    int normalWindowDepth = 2;
    /// <summary>
    /// Ids whose show has started but not finished. With a prefab load that calls back later, this
    /// blocks a second show of the same id until CheckTopBar removes it.
    /// </summary>
    List<WindowID> handlingList = new List<WindowID>();



    /// <summary>
    /// DontDestroyOnLoad keeps the controller and its window state across scene loads.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        GameObject.DontDestroyOnLoad(this);
        InitController();
    }
    #region init
    public override void InitController()
    {
        base.InitController();

        InitWindowControl();

        isNeedWaitHideOver = true;

        // Each root is added under the UI root and moved to the UI root's layer, so windows
        // parented to it share that layer.
        if (UIFixedWidowRoot == null)
        {
            UIFixedWidowRoot = (new GameObject("UIFixedWidowRoot")).transform;
            GlobalFunctions.AddChildToTarget(GlobalFunctions.GetUIRoot(), UIFixedWidowRoot);
            GlobalFunctions.ChangeChildLayer(UIFixedWidowRoot, GlobalFunctions.GetUIRoot().gameObject.layer);
        }


        if (UIPopUpWindowRoot == null)
        {
            UIPopUpWindowRoot = (new GameObject("UIPopUpWindowRoot")).transform;
            GlobalFunctions.AddChildToTarget(GlobalFunctions.GetUIRoot(), UIPopUpWindowRoot);
            GlobalFunctions.ChangeChildLayer(UIPopUpWindowRoot, GlobalFunctions.GetUIRoot().gameObject.layer);
        }

        if (UINormalWindowRoot == null)
        {
            UINormalWindowRoot = (new GameObject("UINormalWindowRoot")).transform;
            GlobalFunctions.AddChildToTarget(GlobalFunctions.GetUIRoot(), UINormalWindowRoot);
            GlobalFunctions.ChangeChildLayer(UINormalWindowRoot, GlobalFunctions.GetUIRoot().gameObject.layer);
        }

    }
    #endregion


    #region show
    [System.Obsolete("Instead Of (GloabalFuntion.OpenPanel)")]
    public override void ShowWindow(WindowID id, ShowWindowData data)
    {
        // A repeated request for an id already in progress is dropped. An already shown window
        // only gets its new data and a reset; CheckTopBar then clears the id from handlingList.
        if (handlingList.Contains(id)) { return; }
        handlingList.Add(id);

        if (shownWindows.ContainsKey(id))
        {
            if (data != null)
            {
                shownWindows[id].WindowData = data.data;
            }
            shownWindows[id].ResetWindow();
            CheckTopBar(shownWindows[id]);
        }
        else
        {
            ReadyToShowBaseWindow(id, data);
        }
    }

    /// <summary>
    /// Returns null, and removes the id from handlingList so a later show can run, when the id is
    /// not registered in InitWindowControl, is already shown, or has no prefab name. For a window
    /// not yet loaded, baseWindow is assigned only inside the PackPrefab callback, so the result is
    /// null unless that callback runs before the method returns.
    /// </summary>
    protected override BaseWindow ReadyToShowBaseWindow(WindowID id, ShowWindowData showData)
    {

        if (!IsWindowInControl(id))
        {
            Debug.Log("UIManager has no control power of " + id);
            handlingList.Remove(id);
            return null;
        }

        if (shownWindows.ContainsKey(id))
        {
            handlingList.Remove(id);
            return null;
        }

        BaseWindow baseWindow = GetWindow(id);


        if (baseWindow == null)
        {
            string prefabName = EnumHandler.GetDescription(id);
            if (string.IsNullOrEmpty(prefabName)) { handlingList.Remove(id); return null; }

            // Order in the callback: place under the UI root at origin with unit scale, bind
            // scripts, register in allWindows, init, refresh the back sequence unless the caller
            // cancelled it, set depths, then move into the typed root and show. Depths are
            // measured on the target root before this window joins it, so its own panels do not
            // raise the max.
            HPrefabPacker.PackPrefab(prefabName, (msg) =>
             {
                 GlobalFunctions.AddPanelToUIRoot(msg.transform);
                 msg.transform.localPosition = Vector3.zero;
                 msg.transform.localScale = Vector3.one;

                ScriptTools.AutoBindScriptAndField(msg, prefabName);
                 baseWindow = msg.GetComponent<BaseWindow>();
                 allWindows[id] = baseWindow;
                baseWindow.InitWindowOnAwake();
                 if (showData == null || !showData.cancelRefreshSequence)
                 {
                     RefreshBackSequenceData(baseWindow);
                 }
                AdjustBaseWindowDepth(baseWindow);

                 Transform target = GetTargetRoot(baseWindow.openinfo.windowType);
                 GlobalFunctions.AddChildToTarget(target, msg.transform);
                 UpdateWindwow(baseWindow, showData);
             });
        }
        else
        {
            // A window already loaded keeps its earlier depth and parent; only init, the
            // back-sequence refresh and the show run again.
            baseWindow.InitWindowOnAwake();
            if (showData == null || !showData.cancelRefreshSequence)
            {
                RefreshBackSequenceData(baseWindow);
            }
            UpdateWindwow(baseWindow, showData);
        }

        return baseWindow;
    }

    /// <summary>
    /// Applies the show data, hides other windows temporarily for a HideOther pop-up, shows the
    /// window, clears other windows for a start window, updates the top bar, and for a main window
    /// tells the scene whether to show.
    /// </summary>
    private void UpdateWindwow(BaseWindow baseWindow, ShowWindowData showData = null)
    {
        if (showData != null) { baseWindow.WindowData = showData.data; }

        if (baseWindow == null) { Debug.LogError("[window instance is null.]" + baseWindow.GetID); }

        if (baseWindow.openinfo.windowType == UIWindowType.PopUp && baseWindow.openinfo.showMode == UIWindowShowMode.HideOther)
        {
            //other window hide temporary
            TemporaryHideShownWindow();
        }

        if (baseWindow != null)
        {
            RealShowWindow(baseWindow, baseWindow.GetID);

            UIWindowType uiType = baseWindow.openinfo.windowType;

            if (baseWindow.openinfo.isStartWindow)
            {
                //clear all open windows, except this window, LoadingPanel, GuidePanel, RunWaitingPanel
                int controlID = 0;
                // The ids to keep (this window, loading, guide and run-waiting) are folded into
                // one value by AddIntToControlId and handed to ClearAllWindow.
                controlID = GlobalTools.AddIntToControlId(controlID, (int)baseWindow.GetID);
                controlID = GlobalTools.AddIntToControlId(controlID, (int)WindowID.WindowID_LoadingPanel);
                controlID = GlobalTools.AddIntToControlId(controlID, (int)WindowID.WindowID_GuidePanel);
                controlID = GlobalTools.AddIntToControlId(controlID, (int)WindowID.WindowID_RunWaitingPanel);
                ClearAllWindow(controlID);
            }

            CheckTopBar(baseWindow);

            // A main window with the Main_Bg background sends SHOW_NORMALSCENE; any other
            // background sends HIDE_NORMALSCENE.
            if (uiType == UIWindowType.MainWindow)
            {
                if (baseWindow.openinfo.backgroundType != UIWindowBackground.Main_Bg)
                {
                    GlobalFunctions.SendNotification("HIDE_NORMALSCENE");
                }
                else
                {
                    GlobalFunctions.SendNotification("SHOW_NORMALSCENE");
                }
            }

        }

    }
    #endregion

    #region hide
    /// <summary>
    /// Returns without calling onCompleted when the window is not found. The HideOther pop-up check
    /// is made before the base hide, and afterwards the windows that the pop-up hid temporarily are
    /// restored.
    /// </summary>
    public override void HideWindow(WindowID id, System.Action onCompleted = null)
    {
        BaseWindow win = GetWindow(id);
        if (win == null) { return; }

        bool isTemporaryHide = false;
        if (win != null && win.openinfo.windowType == UIWindowType.PopUp && win.openinfo.showMode == UIWindowShowMode.HideOther)
        {
            isTemporaryHide = true;
        }

        base.HideWindow(id, onCompleted);

        if (isTemporaryHide)
        {
            RestoreTemporaryHideWindow();
        }

    }

    /// <summary>
    /// Only main windows change the top bar: mode 0 hides it, and any other mode opens it with the
    /// mode as its data. The id is removed from handlingList in every case, which ends the show
    /// that added it.
    /// </summary>
    private void CheckTopBar(BaseWindow baseWindow)
    {
        if (baseWindow.openinfo.windowType == UIWindowType.MainWindow)
        {
            int mode = (int)baseWindow.openinfo.topBarMode;
            if (mode == 0)
            {
                HideWindow(WindowID.WindowID_TopBarPanel, null);
            }
            else
            {
                GlobalFunctions.OpenPanel(WindowID.WindowID_TopBarPanel, baseWindow.openinfo.topBarMode);
            }
        }

        handlingList.Remove(baseWindow.GetID);
    }
    #endregion
    //resort all windows
    //if topup target windows type is main window, Recover all windows.
    public void TopupWindow(WindowID id)
    {
        BaseWindow as1 = GetWindow(id);
        AdjustBaseWindowDepth(as1);
    }

    //if base window depth value < min value. confirm window orderly. or only set windows to top
    private void AdjustBaseWindowDepth(BaseWindow baseWindow)
    {
        // Example: a pop-up whose root has max depth 0 gets 0 + 150 = 150; if the max is 160 it
        // gets 161. A window type with no root of its own keeps the starting value 1.
        UIWindowType uiType = baseWindow.openinfo.windowType;

        //get current max depth value.
        int max = 0;
        int resultMin = 1;
        if (uiType == UIWindowType.MainWindow)
        {
            max = GlobalFunctions.GetMaxTargetDepth(UINormalWindowRoot.gameObject);
            resultMin = max < normalWindowDepth ? max + normalWindowDepth : max + 1;
        }
        else if (uiType == UIWindowType.PopUp)
        {
            max = GlobalFunctions.GetMaxTargetDepth(UIPopUpWindowRoot.gameObject);
            resultMin = max < popUpWindowDepth ? max + popUpWindowDepth : max + 1;
            // Pop-ups are also moved to the "NGUI" sorting layer.
            GlobalFunctions.SetUIPanelSortingLayer(baseWindow.transform, "NGUI");


        }
        else if (uiType == UIWindowType.Fixed)
        {
            max = GlobalFunctions.GetMaxTargetDepth(UIFixedWidowRoot.gameObject);
            resultMin = max < fixedWindowDepth ? max + fixedWindowDepth : max + 1;
        }

        //adjust main panel depth;
        UIPanel panel = baseWindow.transform.GetComponent<UIPanel>();
        // Child panels get resultMin + i, where i is their index in GetComponentsInChildren, which
        // includes inactive panels. The window's own panel is skipped by comparing names and keeps
        // resultMin.
        panel.depth = resultMin;

        //adjust child panel dpeth;
        UIPanel[] panels = baseWindow.transform.GetComponentsInChildren<UIPanel>(true);
        if (panels != null)
        {
            for (int i = 0; i < panels.Length; i++)
            {
                if (panels[i].name != baseWindow.transform.name)
                {
                    panels[i].depth = resultMin + i;
                }
            }
        }

        //remember I first base window depth
        baseWindow.MinDepth = resultMin;

    }

    #region backs
    public void RefreshBackSequenceData(BaseWindow baseWindow)
    {
        // Runs only for windows that ask for a sequence refresh and only while something is shown.
        if (baseWindow.ShouldRefreshSeq)
        {
            bool smartJudge = true;
            if (shownWindows.Count > 0 && smartJudge)
            {
                //hide all shownwindows, and smart caculate show to queue.

                List<WindowID> toHideList = null;
                List<WindowID> toRemoveList = null;
                List<SequenceWindowData> windowdatas = new List<SequenceWindowData>();

                List<BaseWindow> shownWindowList = new List<BaseWindow>();

                Dictionary<WindowID, BaseWindow>.Enumerator dit = shownWindows.GetEnumerator();
                while (dit.MoveNext())
                {
                    bool isNecessayClose = true;
                    // Fixed windows, the guide panel and the run-waiting panel stay open. Other
                    // windows are destroyed if ShouldHideToDestory is set, and otherwise are
                    // hidden at once and queued for removal from shownWindows. Windows with
                    // ShouldAddToSeq are collected for the back record whether they closed or not.
                    if (dit.Current.Value.openinfo.windowType == UIWindowType.Fixed)
                    {
                        isNecessayClose = false;
                    }
                    if(dit.Current.Key == WindowID.WindowID_GuidePanel)//引导面板不关闭
                    {
                        isNecessayClose = false;
                    }
                    if(dit.Current.Key == WindowID.WindowID_RunWaitingPanel)
                    {
                        isNecessayClose = false;
                    }
                    if (isNecessayClose)
                    {
                        if (dit.Current.Value.ShouldHideToDestory)
                        {
                            if (toRemoveList == null)
                            {
                                toRemoveList = new List<WindowID>();
                            }
                            toRemoveList.Add(dit.Current.Key);
                        }
                        else
                        {
                            if (toHideList == null)
                            {
                                toHideList = new List<WindowID>();
                            }
                            toHideList.Add(dit.Current.Key);
                            dit.Current.Value.HideWindowDirectly();
                        }
                    }
                    if (dit.Current.Value.ShouldAddToSeq)
                    {
                        shownWindowList.Add(dit.Current.Value);
                    }
                }
                // Destroying and removing happen after the loop, because changing shownWindows
                // during its enumeration would throw.
                int count = 0;
                if (toRemoveList != null)
                {
                    count = toRemoveList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        DestoryWindow(toRemoveList[i]);
                    }
                }
                if (toHideList != null)
                {
                    count = toHideList.Count;
                    for (int i = 0; i < count; i++)
                    {
                        shownWindows.Remove(toHideList[i]);
                    }
                }

                bool isExist = false;
                foreach (BackWindowSequenceData bws in backSequence)
                {
                    if (bws.hideTargetWindow.GetID == baseWindow.GetID)
                    {
                        isExist = true;
                        break;
                    }
                }

                // If a record already targets this window, newer records are popped until that
                // record is on top; the record itself stays, so going back resumes from it.
                if (isExist)
                {
                    while (backSequence.Peek().hideTargetWindow.GetID != baseWindow.GetID)
                    {
                        backSequence.Pop();
                    }
                }
                else
                {
                    // Otherwise a new record is pushed only when windows were collected, listing
                    // their ids and data in CompareBaseWindow order.
                    if (shownWindowList.Count > 0)
                    {
                        BackWindowSequenceData windowSeqData = new BackWindowSequenceData();
                        //Sort windows
                        shownWindowList.Sort(new CompareBaseWindow());
                        for (int i = 0; i < shownWindowList.Count; i++)
                        {
                            windowdatas.Add(new SequenceWindowData
                            {
                                windowID = shownWindowList[i].GetID,
                                windowData = shownWindowList[i].WindowData
                            });
                        }

                        windowSeqData.hideTargetWindow = baseWindow;
                        windowSeqData.backShowTargets = windowdatas;
                        backSequence.Push(windowSeqData);

                    }
                }


            }
        }
    }
    #endregion

    /// <summary>
    /// Only ids registered here pass IsWindowInControl; a new window id that is not added is logged
    /// and refused by ReadyToShowBaseWindow.
    /// </summary>
    protected override void InitWindowControl()
    {
        //need control WindowID list;
        AddWindowInControl(WindowID.WindowID_MainPanel);
        AddWindowInControl(WindowID.WindowID_TopBarPanel);
        AddWindowInControl(WindowID.WindowID_LoginPanel);
        AddWindowInControl(WindowID.WindowID_LoadingPanel);
        AddWindowInControl(WindowID.WindowID_LotteryResultPanel);
        AddWindowInControl(WindowID.WindowID_LevelPanel);
        AddWindowInControl(WindowID.WindowID_StagePreparePanel);
        AddWindowInControl(WindowID.WindowID_CardOperatePanel);
        AddWindowInControl(WindowID.WindowID_LevelResultPanel);
        AddWindowInControl(WindowID.WindowID_RevivePanel);
        AddWindowInControl(WindowID.WindowID_AlbumCardPanel);
        AddWindowInControl(WindowID.WindowID_SelectMapPanel);
        AddWindowInControl(WindowID.WindowID_PopupTextTipsPanel);
        AddWindowInControl(WindowID.WindowID_PausePanel);
        AddWindowInControl(WindowID.WindowID_WaitPanel);
        AddWindowInControl(WindowID.WindowID_SelectRolePanel);
        AddWindowInControl(WindowID.WindowID_CardDetailPanel);
        AddWindowInControl(WindowID.WindowID_ExpensePopPanel);
        AddWindowInControl(WindowID.WindowID_CardUpgradePanel);
        AddWindowInControl(WindowID.WindowID_CardCombinePanel);
        AddWindowInControl(WindowID.WindowID_GMPanel);
        AddWindowInControl(WindowID.WindowID_ShopPanel);
        AddWindowInControl(WindowID.WindowID_RoleUpLvPanel);
        AddWindowInControl(WindowID.WindowID_ShopTipPanel);
        AddWindowInControl(WindowID.WindowID_RankPanel);
        AddWindowInControl(WindowID.WindowID_RankDetailPanel);
        AddWindowInControl(WindowID.WindowID_EmailPanel);
        AddWindowInControl(WindowID.WindowID_AccountUpgradePanel);
        AddWindowInControl(WindowID.WindowID_ActivityPanel);
        AddWindowInControl(WindowID.WindowID_EndlessPanel);
        AddWindowInControl(WindowID.WindowID_SceneTipTextPanel);
        AddWindowInControl(WindowID.WindowID_FriendPanel);
        AddWindowInControl(WindowID.WindowID_FriendRePanel);
        AddWindowInControl(WindowID.WindowID_FashionShopPanel);
        AddWindowInControl(WindowID.WindowID_AthleticsPanel);
        AddWindowInControl(WindowID.WindowID_AthleticsPreparePanel);
        AddWindowInControl(WindowID.WindowID_AthleticsMatchPanel);
        AddWindowInControl(WindowID.WindowID_AthleticsResultPanel);
        AddWindowInControl(WindowID.WindowID_AthleticsLogPanel);
        AddWindowInControl(WindowID.WindowID_OptionPanel);
        AddWindowInControl(WindowID.WindowID_NoticePanel);
        AddWindowInControl(WindowID.WindowID_VipPanel);
        AddWindowInControl(WindowID.WindowID_LotteryCardPanel);
        AddWindowInControl(WindowID.WindowID_UI_StageZonePanel);
        AddWindowInControl(WindowID.WindowID_UI_StageListPanel);
        AddWindowInControl(WindowID.WindowID_AffirmPanel);
        AddWindowInControl(WindowID.WindowID_AdventurePreparePanel);
        AddWindowInControl(WindowID.WindowID_RechargePanel);
        AddWindowInControl(WindowID.WindowID_ResourceLoadPanel);
        AddWindowInControl(WindowID.WindowID_RunWaitingPanel);
        AddWindowInControl(WindowID.WindowID_FailResultPanel);//关卡失败结算页面
        AddWindowInControl(WindowID.WindowID_RankRulePanel);//排行规则介绍面板
        AddWindowInControl(WindowID.WindowID_StarRewardPanel);//通关之星面板
        AddWindowInControl(WindowID.WindowID_LevelPreparePanel);//关卡准备面板
        AddWindowInControl(WindowID.WindowID_AccountNamePanel);//账号昵称面板
        AddWindowInControl(WindowID.WindowID_DialPanel);//关卡dial
        AddWindowInControl(WindowID.WindowID_AchieveTipsPanel);//成就弹窗的窗口
        AddWindowInControl(WindowID.WindowID_GuildResultPanel);//关卡结算窗口
        AddWindowInControl(WindowID.WindowID_AdviceItemPanel);//推荐购买弹窗
        AddWindowInControl(WindowID.WindowID_NomoneyPanel);
        AddWindowInControl(WindowID.WindowID_GetGiftAwardPanel);
        AddWindowInControl(WindowID.WindowID_GiftPanel);
        AddWindowInControl(WindowID.WindowID_ShopGiftPanel);
        AddWindowInControl(WindowID.WindowID_AlbumPhoto);
        AddWindowInControl(WindowID.WindowID_AlbumPhotoEnjoyPanel);
        AddWindowInControl(WindowID.WindowID_AlbumPhotoGainPanel);
        AddWindowInControl(WindowID.WindowID_UnlockCard);
        AddWindowInControl(WindowID.WindowID_SignInPanel);
        AddWindowInControl(WindowID.WindowID_GetAwardPanel);
        AddWindowInControl(WindowID.WindowID_GuidePanel);
    }

    //if defined specific UIWindow's show location,return location else return Root
    public Transform GetTargetRoot(UIWindowType type)
    {
        if (type == UIWindowType.Fixed)
        {
            return UIFixedWidowRoot;
        }
        else if (type == UIWindowType.MainWindow)
        {
            return UINormalWindowRoot;
        }
        else if (type == UIWindowType.PopUp)
        {
            return UIPopUpWindowRoot;
        }
        else
        {
            return GlobalFunctions.GetUIRoot();
        }
    }

    /// <summary>
    /// Searches the scene on first use; if no UIController exists it logs and returns null, and the
    /// next call searches again.
    /// </summary>
    public static UIController GetInstance()
    {
        if (instance == null)
        {
            instance = GameObject.FindObjectOfType(typeof(UIController)) as UIController;
            if (instance == null)
            {
                Debug.Log("Can not find PanelController instance");
            }
        }
        return instance;
    }


    #region returnWindow
    public override bool ReturnWindow()
    {
        return RealReturnWindow();
    }
    #endregion


    /// <summary>
    /// Loads prefabPath + scriptName from Resources at once, places the copy under the UI root at
    /// origin with unit scale, and binds scripts by scriptName. Unlike a shown window, the copy is
    /// not registered, given depths or moved into a typed root.
    /// </summary>
    public GameObject CreateUIPrefab(string prefabPath, string scriptName)
    {
        GameObject obj = Resources.Load<GameObject>(prefabPath + scriptName);
        GameObject newObj = Instantiate(obj) as GameObject;

        GlobalFunctions.AddPanelToUIRoot(newObj.transform);
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        ScriptTools.AutoBindScriptAndField(newObj, scriptName);

        return newObj;
    }

}
