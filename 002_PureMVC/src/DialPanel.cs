/*
 * Shows a prize wheel. ResetWindow reads a group id and a count from WindowData, fills the wheel
 * slots from that group's lottery configs, and wires the close and spin buttons. The spin button
 * sends a request message. MoveToIndex later spins the wheel to the returned index and hands out
 * the prize.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class DialPanel : BaseWindow {

    public UIButton ctrl_Btn_Close;//关闭按钮
    public UISprite ctrl_sprite_dial;//转盘
    public UIButton ctrl_Btn_Pointer;//转动指针按钮
    public UILabel ctrl_LabelPrice;//转动价格

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_DialPanel;
        base.InitWindowOnAwake();

        this.openinfo.windowType = UIWindowType.PopUp;
        this.openinfo.showMode = UIWindowShowMode.DoNothing;
    }

    public override void RefreshWindowData() {
        ResetWindow();
        base.RefreshWindowData();
    }

    public override void ResetWindow()
    {
        // WindowData must be an int array with at least two entries: the group id, then the count
        // that sets the price.
        int[] sArray = (int[])WindowData;
        int groupid = sArray[0];
        int count = sArray[1];

        // The price grows by 25 per count from a base of 75; for example, count 2 costs 125.
        // MoveToIndex recomputes it from hzcount the same way.
        int price = 75 + count * 25;
        ctrl_LabelPrice.text = price.ToString();

        AthleticsProxy proxy = GlobalFunctions.GetProxy<AthleticsProxy>();

        List<ArenaLotteryConfig> infos = proxy.GetLotteryListByGroudId(groupid);

        // Sorted by Id descending; entry j fills the child named Reword_0 followed by j + 1.
        infos.Sort(delegate(ArenaLotteryConfig obj, ArenaLotteryConfig obj2) {
            return obj2.Id.CompareTo(obj.Id);
        });

        for (int j = 0; j < infos.Count; j++)
        {
            ArenaLotteryConfig acfg = infos[j];
            UISprite spr_ItemIcon = ctrl_sprite_dial.transform.FindChild("Reword_0" + (j + 1)).GetComponent<UISprite>();//物品图标
            UILabel lab_itemCount = spr_ItemIcon.transform.FindChild("ctrl_Label_num").GetComponent<UILabel>();//物品数量
            if (spr_ItemIcon != null)
            {
                if (acfg.itemId == (int)ResEnum.Gold)
                {
                    spr_ItemIcon.spriteName = EnumHandler.GetDescription(ResEnum.Gold);
                }
                else if (acfg.itemId == (int)ResEnum.Diamond)
                {
                    spr_ItemIcon.spriteName = EnumHandler.GetDescription(ResEnum.Diamond);
                }
                else if (acfg.itemId == (int)ResEnum.RedDiamond)
                {
                    spr_ItemIcon.spriteName = EnumHandler.GetDescription(ResEnum.RedDiamond);
                }
                else if (acfg.itemId == (int)ResEnum.Card)
                {
                    spr_ItemIcon.spriteName = EnumHandler.GetDescription(ResEnum.Card);
                }

               
                else//其他物品
                {
                    ItemProxy item= GlobalFunctions.GetProxy<ItemProxy>();
                    var data= item.GetData(acfg.itemId);
                    if (data!=null)
                    {
                        GlobalFunctions.SetItemSprite(spr_ItemIcon, data); 
                    }
                   
                }
            }

            if (lab_itemCount != null)
            {
                lab_itemCount.text = acfg.itemCount.ToString();
            }
        }

       

        // EventDelegate.Set replaces earlier handlers, so repeated resets do not stack click
        // handlers. The spin handler captures the price from this reset.
        EventDelegate.Set(ctrl_Btn_Close.onClick, delegate() {
            GlobalFunctions.ClosePanel(windowID, null);
        });
        EventDelegate.Set(ctrl_Btn_Pointer.onClick, delegate()
        {
            if (GlobalFunctions.GetRoleData().rdiamond < price)
            {
                GlobalFunctions.SendTipMsg((int)TITLE.DiamondDeP);
                return;
            }
            GlobalFunctions.SendMsg("8013", null);
        });
       

        base.ResetWindow();

        

    }

    public void MoveToIndex(LotteryInfo info) {
        int index = info.index;

        Quaternion rotion = ctrl_sprite_dial.transform.localRotation;
        Vector3 euler = rotion.eulerAngles;
        float currot = euler.z;

        // Three full backward turns, plus 45 degrees per index, plus a random 2 to 42 degree
        // offset within that step; subtracting the current z makes the stop absolute. For example,
        // index 2, offset 10 and current 30 give -1080 - 90 - 10 - 30 = -1210, ending at -1180,
        // which is 260 degrees.
        float resRot = -1080 - 45 * index - UnityEngine.Random.Range(2, 43) - currot;

         ctrl_sprite_dial.transform.DORotate(new Vector3(0, 0, resRot), 4, RotateMode.LocalAxisAdd).SetEase
                    (Ease.OutQuart).OnComplete(delegate()
                    {
                        // When the spin ends, the price label shows the next cost. An itemId of 7
                        // adds a card from the received bytes instead of opening the award panel,
                        // and resources are synced in either case.
                        ctrl_LabelPrice.text = (info.hzcount * 25 + 75).ToString();
                        if (info.itemId == 7)
                        {
                            GlobalFunctions.GetProxy<CardProxy>().S2CAddCard(info.bytes);
                        }
                        else
                        {
                            GlobalFunctions.OpenPanel(WindowID.WindowID_GetAwardPanel, new int[] { info.itemId, info.count }, false);
                        }
                        GlobalFunctions.SendResSyn(info.list);
                        
                    });
    }

}
