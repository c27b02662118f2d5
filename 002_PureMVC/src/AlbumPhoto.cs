/*
 * Photo list popup: fills a grid with one AnaComponent per AnaConfig from AnaProxy, reusing
 * existing rows and cloning new ones past them. It then sets tip state 11 to false in RoleProxy
 * and sends the UPDATE_MAIN_GETTIP notification.
 */
using System.Collections.Generic;
using UnityEngine;

public class AlbumPhoto : BaseWindow
{
    public UIButton BtnClose;
    public UIGrid Grid_List;
    public UIPanel Sv_List;

    public AlbumPhoto()
    {

    }

    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_AlbumPhoto;
        base.InitWindowOnAwake();
        base.openinfo.windowType = UIWindowType.PopUp;
        base.openinfo.showMode = UIWindowShowMode.HideOther;
    }

    public override void RefreshWindowData()
    {
        List<AnaConfig> list = GlobalFunctions.GetProxy<AnaProxy>().GetAnaList();

        int len = list.Count;
        int oldLen = this.Grid_List.transform.childCount;
        GameObject child = null;
        for (int i = 0; i < len; i++)
        {
            if (i < oldLen)
            {
                child = Grid_List.transform.GetChild(i).gameObject;
            }
            else
            {
                // A new row is cloned from child, the row handled just before it.
                child = NGUITools.AddChild(Grid_List.gameObject, child);
            }
            child.GetComponent<AnaComponent>().SetData(list[i]);
        }
        Grid_List.repositionNow = true;

        // Opening the list sets tip 11 to false before the update notification is sent.
        GlobalFunctions.GetProxy<RoleProxy>().SetTipState(11, false);
        GlobalFunctions.SendNotification("UPDATE_MAIN_GETTIP");
    }
}
