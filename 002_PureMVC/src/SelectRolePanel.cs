/*
 * Builds a grid of role entries, one per job type in the role proxy's leader config list, and
 * marks which roles the player owns and which one is current. RefreshWindowData hides the
 * template, then runs InitGrid to create any missing entries, then runs UpdateRoleInfo to fill in
 * level, buttons and highlight from the owned leader list. The dic map from job type to spawned
 * object is shared by these methods and survives refreshes, so each entry is created once and only
 * updated afterwards. UpdateSelectState moves the highlight to a given job type without rebuilding
 * anything.
 */
using System.Collections.Generic;
using UnityEngine;

public class SelectRolePanel : BaseWindow
{
    public UIGrid Grid;
    public RoleItem RoleItem;

    /// <summary>
    /// selectBg1 is the background sprite of the highlighted entry, and selectBg2 is the background
    /// of every other entry.
    /// </summary>
    private string selectBg1 = "roleselect_bg_role02";
    private string selectBg2 = "roleselect_bg_role";

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_SelectRolePanel;
        preWindowID = WindowID.WindowID_MainPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.Normal;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.backgroundType = UIWindowBackground.DrawCard_Bg;
    }

    /// <summary>
    /// Keyed by jobType. Entries are added in InitGrid and never removed, so clones and their click
    /// handlers persist across refreshes.
    /// </summary>
    Dictionary<int, GameObject> dic = new Dictionary<int, GameObject>();

    public override void RefreshWindowData()
    {
        // TopBarPanel.ResetWindow sets this flag back to false, so it is set again on every
        // refresh.
        UIController.GetInstance().beforceToShowBack = true;
        RoleItem.gameObject.SetActive(false);
        // InitGrid must run first, because UpdateRoleInfo only touches leaders whose jobType
        // already has an entry in dic.
        InitGrid();
        UpdateRoleInfo();

        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
        roleProxy.SetTipState(6, false);
    }

    /// <summary>
    /// Resets every entry to the unselected background with its select sprite hidden, then restores
    /// the highlight on the entry whose key equals jobType. With keys 1, 2 and 3 and jobType 2,
    /// only entry 2 ends with selectBg1. If no key matches, every entry ends unselected.
    /// </summary>
    public void UpdateSelectState(short jobType)
    {
        foreach (int key in dic.Keys)
        {
            GameObject go = dic[key];

            RoleItem item = go.GetComponent<RoleItem>();
            UISprite sprite_select = item.SpriteSelect;
            sprite_select.gameObject.SetActive(false);

            UISprite bg_spr = go.GetComponent<UISprite>();
            bg_spr.spriteName = selectBg2;

            if (key == jobType)
            {
                bg_spr.spriteName = selectBg1;
                sprite_select.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Switches each owned leader's entry to the owned look: level shown, buy hidden, select shown,
    /// first background. Leaders with no entry in dic are skipped, and entries for jobs not in the
    /// owned list keep what RoleItem.UpdateInfo set.
    /// </summary>
    public void UpdateRoleInfo()
    {
        GameObject outobj;

        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
        List<LeaderS2cData> leaderList = roleProxy.GetLeaderList();

        foreach (LeaderS2cData item in leaderList)
        {
            if (dic.TryGetValue(item.jobType, out outobj))
            {
                RoleItem roleItem = outobj.GetComponent<RoleItem>();
                UISprite bg_spr = outobj.GetComponent<UISprite>();
                roleItem.LabelLv.gameObject.SetActive(true);
                roleItem.LabelLv.text = "Lv." + item.lv;
                roleItem.BtnBuy.gameObject.SetActive(false);
                roleItem.BtnSelect.gameObject.SetActive(true);
                roleItem.RoleItem_bg01.gameObject.SetActive(true);
                roleItem.RoleItem_bg02.gameObject.SetActive(false);
                roleItem.RoleItem_bg03.gameObject.SetActive(false);

                // The current role is matched by configId here, while UpdateSelectState matches by
                // job type.
                if (GlobalFunctions.GetRoleData().roleId != item.configId)
                {
                    roleItem.SpriteSelect.gameObject.SetActive(false);
                    bg_spr.spriteName = selectBg2;
                }
                else
                {
                    roleItem.SpriteSelect.gameObject.SetActive(true);
                    bg_spr.spriteName = selectBg1;
                }


                // These locals give each handler its own captured values.
                LeaderS2cData tempdate = item;
                short type = (short)item.jobType;
                // Plain assignment, like EventDelegate.Set below, replaces the earlier handler, so
                // repeated refreshes do not stack clicks.
                UIEventListener.Get(roleItem.Sprite_Icon.gameObject).onClick = (GameObject objs) =>
                {
                    GlobalFunctions.SendMsg("1019", type);
                };
                EventDelegate.Set(roleItem.BtnSelect.onClick, () =>
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_RoleUpLvPanel, tempdate.configId);
                });
            }
        }
    }

    /// <summary>
    /// Clones the RoleItem template under Grid for each config job type that has no entry yet. A
    /// duplicate jobType in the config list yields a single entry.
    /// </summary>
    void InitGrid()
    {
        RoleProxy roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
        List<LeaderData> configlist = roleProxy.GetLeaderConfigList();

        foreach (LeaderData item in configlist)
        {
            GameObject go;
            if (!dic.TryGetValue(item.jobType, out go))
            {
                go = NGUITools.AddChild(Grid.gameObject, RoleItem.gameObject);
                dic.Add(item.jobType, go);
                RoleItem roleItem = go.GetComponent<RoleItem>();
                roleItem.UpdateInfo(item);

                short jobType = (short)item.jobType;
                // Attached only when the entry is created, so each entry gets one such handler.
                // The owned leader is looked up at click time, and clicks on entries the player
                // does not own send nothing.
                UIEventListener.Get(go).onClick += (GameObject gos) =>
                {
                    LeaderS2cData data = roleProxy.GetLeaderByJobType(jobType);
                    if (data != null)
                    {
                        GlobalFunctions.SendMsg("1019", jobType);
                    }
                };

                go.gameObject.SetActive(true);
            }
        }
        // The grid is flagged for reposition even when no entry was added.
        Grid.repositionNow = true;
    }
}
