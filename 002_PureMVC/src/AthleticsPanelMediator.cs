/// <summary>
/// Controls the athletics lobby. Resource notifications refresh the crystal label from role data, a
/// gift notification shows the gift button, and the report button sends a request. The coin and
/// diamond buttons run an entry check: pick the matching remaining-times counter and stop with a
/// tip at zero, then compare a fixed level's stamina cost with the role's power. Only if both
/// checks pass does it open the prepare panel with the mode (1 coin, 2 diamond).
/// </summary>
public class AthleticsPanelMediator : UIMediator
{
	public AthleticsPanelMediator()
		: base(WindowID.WindowID_AthleticsPanel)
	{
		RegNotifacationAndHandler("UPDATE_ROLE_RESOURCE2", UpdateRes);
		RegNotifacationAndHandler("UPDATE_ATHLETICS_GIFTBUTTON", UpdateGiftButton);
	}

	private void UpdateRes(PureMVC.Interfaces.INotification obj)
	{
		if (panel != null)
		{
			RoleData roleData = GlobalFunctions.GetRoleData();
			// The notification body is ignored; the label always shows the current rdiamond value.
			panel.ctrl_LabelCrystal.text = roleData.rdiamond.ToString();
		}
	}

	private void UpdateGiftButton(PureMVC.Interfaces.INotification obj)
	{
		if (panel != null)
		{
			panel.ShowGiftButton();
		}
	}

	protected override void AddEvents()
	{
		EventDelegate.Add(panel.ctrl_BtnCoin.onClick, BtnHandler);
		EventDelegate.Add(panel.ctrl_BtnDiamond.onClick, BtnHandler);
		EventDelegate.Add(panel.ctrl_BtnReport.onClick, OtherHandler);
	}

	private void OtherHandler()
	{
		switch (UIButton.current.name)
		{
		case "ctrl_BtnReport":
			GlobalFunctions.SendMsg("8007", null);
			break;
		}
	}

	private void BtnHandler()
	{
		// Stays 0 for an unmatched name, and any value other than 1 reads the diamond counter
		// below.
		short num = 0;
		switch (UIButton.current.name)
		{
		case "ctrl_BtnCoin":
			num = 1;
			break;
		case "ctrl_BtnDiamond":
			num = 2;
			break;
		}
		RoleData roleData = GlobalFunctions.GetRoleData();
		int num2 = ((num == 1) ? roleData.athleticsGoldTimes : roleData.athleticsDiamondTimes);
		// For example, athleticsGoldTimes 0 on a coin click shows the tip and opens nothing.
		if (num2 <= 0)
		{
			GlobalFunctions.SendTipMsg(Localization.Get("剩余次数不足"));
			return;
		}
		LevelData levelData = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelData(39501);
		if (levelData != null && levelData.costSp > GlobalFunctions.GetRoleData().power)
		{
			GlobalFunctions.BuyTili(GlobalFunctions.GetPublicText(7003));
			return;
		}
		// The mode is passed as a short, and AthleticsPreparePanelMediator unboxes WindowData as
		// short, so the type must stay short.
		GlobalFunctions.OpenPanel(WindowID.WindowID_AthleticsPreparePanel, num);
	}

	protected override void RemoveEvents()
	{
		EventDelegate.Remove(panel.ctrl_BtnCoin.onClick, BtnHandler);
		EventDelegate.Remove(panel.ctrl_BtnDiamond.onClick, BtnHandler);
		EventDelegate.Remove(panel.ctrl_BtnReport.onClick, OtherHandler);
	}

	private AthleticsPanel panel
	{
		get
		{
			return m_Window as AthleticsPanel;
		}
	}
}
