/*
 * A popup for VIP rewards. Roles without VIP see the buy button; VIP roles see the claim button,
 * which is enabled when WindowData, a short, is above 0. Reward amounts come from the item named
 * by public value 72.
 */
using UnityEngine;
using UnitySocket;

public class VipPanel : BaseWindow {
	
	public UILabel ctrl_Label_Gold;
	public UILabel ctrl_Label_Zs;
	public UILabel ctrl_Label_Tl;
	public UIButton ctrl_Btn_Buy;
	public UIButton ctrl_Btn_Get;
	public UIButton Btn_Close;

	public override void InitWindowOnAwake(){
		
		windowID = WindowID.WindowID_VipPanel;
		base.InitWindowOnAwake ();
		openinfo.windowType = UIWindowType.PopUp;
		openinfo.topBarMode = UITopBarMode.None;
		openinfo.showMode = UIWindowShowMode.DoNothing;
		base.InitWindowOnAwake ();

	}
	
	/// <summary>
	///刷新窗口界面数据（窗口界面数据需要刷新时调用）
	/// </summary>
	public override void RefreshWindowData()
	{
        // Records an analytics event before the window is rebuilt.
        DCEvent.onEvent("弹出VIP特权界面");
		ResetWindow ();
		base.RefreshWindowData ();
	}

	public override void ResetWindow ()
	{
		RoleData data = GlobalFunctions.GetRoleData ();
		bool isVip = data.vip;
		ctrl_Btn_Buy.gameObject.SetActive (!isVip);
		ctrl_Btn_Get.gameObject.SetActive (isVip);
		short isGetVip = (short)WindowData;
		ctrl_Btn_Get.isEnabled = isGetVip > 0;
		int textId = 7052;
		if (isGetVip > 0) {
			textId = 7051;		
		}
		ctrl_Btn_Get.transform.FindChild("Label").GetComponent<UILabel>().text = GlobalFunctions.GetPublicText(textId);
		ItemProxy itemProxy = GlobalFunctions.GetProxy<ItemProxy>();
		ItemData vipItem = itemProxy.GetData((int)GlobalFunctions.GetPublicValue(72));
		if (vipItem != null) {
			// Each GoodsTeam row holds a type and an amount. Types 1, 4 and 2 go to three labels
			// and other types are ignored; a later row of the same type overwrites an earlier one.
			for (int i=0;i<vipItem.GoodsTeam.GetLength(0);i++) {

				int type = (int)vipItem.GoodsTeam[i,0];
				int num = (int)vipItem.GoodsTeam[i,1];
				if(type ==1 )
				{
					ctrl_Label_Gold.text = num.ToString();
					continue;
				}
				else if(type == 4)
				{
					ctrl_Label_Tl.text = num.ToString();
					continue;
				}
				else if(type == 2)
				{
					ctrl_Label_Zs.text = num.ToString();
					continue;
				}
			}

		}
		// Claiming sends 1029 with no payload and clears the VIP tip. Set keeps a single handler
		// across resets.
		EventDelegate.Set(ctrl_Btn_Get.onClick,delegate {
			
			GlobalFunctions.SendMsg("1029", null);
			GlobalFunctions.GetProxy<RoleProxy>().SetTipState((int)RoleProxy.TipType.VIP, false);
            DCEvent.onEvent("领取VIP特权奖励");
		});

		EventDelegate.Set(ctrl_Btn_Buy.onClick,delegate {
			GlobalFunctions.SendNotification("ANYSDK_PAY",10301);
		});
		
		base.ResetWindow ();
	}
	
}
