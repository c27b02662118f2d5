/// <summary>
/// Turns clicks on the adventure prepare window into actions through one handler that branches on
/// UIButton.current.name. The go button reads the level number from the window data and checks that
/// level's stamina cost against the role's power. It then either opens a stamina-purchase prompt or
/// sends the start message with the level number. The three card sprites open the card operation
/// panel for mounts, pets or skills.
/// </summary>
public class AdventurePreparePanelMediator : UIMediator
{
	public AdventurePreparePanelMediator()
		: base(WindowID.WindowID_AdventurePreparePanel)
	{
	}

	protected override void AddEvents()
	{
		EventDelegate.Add(panel.ctrl_ButtonGo.onClick, BtnHandler);
		EventDelegate.Add(panel.ctrl_SpriteQc.onClick, BtnHandler);
		EventDelegate.Add(panel.ctrl_SpriteTx.onClick, BtnHandler);
		EventDelegate.Add(panel.ctrl_SpriteHb.onClick, BtnHandler);
	}

	private void BtnHandler()
	{
		switch (UIButton.current.name)
		{
		case "ctrl_ButtonGo":
		{
			// WindowData goes through ToString and int.Parse, so a boxed int or a numeric string
			// both work; any other content throws FormatException.
			int num = int.Parse(panel.WindowData.ToString());
			LevelData levelData = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelData(num);
			// When the level is unknown (null), the cost check is skipped and the request is still
			// sent. Example: costSp 6 with power 5 opens the purchase prompt, while power 6 sends
			// the message.
			if (levelData != null && levelData.costSp > GlobalFunctions.GetRoleData().power)
			{
				GlobalFunctions.BuyTili(GlobalFunctions.GetPublicText(7003));
			}
			else
			{
				GlobalFunctions.SendMsg("1007", num);
			}
			break;
		}
		case "ctrl_SpriteQc":
			GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Mount);
			break;
		case "ctrl_SpriteHb":
			GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Pet);
			break;
		case "ctrl_SpriteTx":
			GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Skill);
			break;
		case "BtnJD":
			GlobalFunctions.SendMsg("4005", (short)1);
			break;
		case "BtnHY":
			GlobalFunctions.SendMsg("4005", (short)2);
			break;
		}
	}

	protected override void RemoveEvents()
	{
		// Mirrors AddEvents so the shared handler is not left attached twice after the window is
		// shown again.
		EventDelegate.Remove(panel.ctrl_ButtonGo.onClick, BtnHandler);
		EventDelegate.Remove(panel.ctrl_SpriteQc.onClick, BtnHandler);
		EventDelegate.Remove(panel.ctrl_SpriteTx.onClick, BtnHandler);
		EventDelegate.Remove(panel.ctrl_SpriteHb.onClick, BtnHandler);
	}

	private AdventurePreparePanel panel
	{
		get
		{
			return m_Window as AdventurePreparePanel;
		}
	}
}
