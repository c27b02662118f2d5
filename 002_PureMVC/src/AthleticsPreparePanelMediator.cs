/*
 * Manages the athletics prepare window. Notifications add or remove item IDs in a list of opened
 * items and update the displayed item counts. The go button checks the entry cost for the mode in
 * WindowData, then sends the start message and hands that list to the item proxy. In coin mode
 * (1), a gold shortfall defers sending into the resource-shortage prompt's callback; other modes
 * need enough diamonds or show a prompt and stop. The card sprites open the card operation panel
 * by card type.
 */
using System.Collections.Generic;

public class AthleticsPreparePanelMediator : UIMediator
{
	/// <summary>
	/// Filled between AddEvents, which clears it, and the go button, which assigns this same list
	/// instance, not a copy, to ItemProxy.
	/// </summary>
	private List<int> openItem = new List<int>();

	public AthleticsPreparePanelMediator()
		: base(WindowID.WindowID_AthleticsPreparePanel)
	{
		RegNotifacationAndHandler("UPDATE_ITEM_COUNT", UpdateItem);
		RegNotifacationAndHandler("PUSH_OPEN_ITEM", PushOpenItem);
		RegNotifacationAndHandler("UNPUSH_OPEN_ITEM", UnPushOpenItem);
	}

	private void UnPushOpenItem(PureMVC.Interfaces.INotification obj)
	{
		// List.Remove drops only the first matching ID, so an ID pushed twice needs two removals;
		// an absent ID is ignored.
		openItem.Remove((int)obj.Body);
	}

	private void PushOpenItem(PureMVC.Interfaces.INotification obj)
	{
		openItem.Add((int)obj.Body);
	}

	private void UpdateItem(PureMVC.Interfaces.INotification notification)
	{
		// The body must be an object[] holding a boxed int item ID at 0 and a boxed int count at
		// 1; any other shape throws.
		object[] array = (object[])notification.Body;
		int itemId = (int)array[0];
		int num = (int)array[1];
		if (panel != null)
		{
			panel.UpdateItemCount(itemId, num);
			SoundManager.GetInstance().PlaySound(SoundType.BUYITEM, false);
		}
	}

	protected override void AddEvents()
	{
		openItem.Clear();
		EventDelegate.Add(panel.SpriteQc.onClick, BtnHandler);
		EventDelegate.Add(panel.SpriteTx.onClick, BtnHandler);
		EventDelegate.Add(panel.SpriteHb.onClick, BtnHandler);
		EventDelegate.Add(panel.ctrl_ButtonGo.onClick, BtnHandler);
	}

	protected override void RemoveEvents()
	{
		EventDelegate.Remove(panel.SpriteQc.onClick, BtnHandler);
		EventDelegate.Remove(panel.SpriteTx.onClick, BtnHandler);
		EventDelegate.Remove(panel.SpriteHb.onClick, BtnHandler);
		EventDelegate.Remove(panel.ctrl_ButtonGo.onClick, BtnHandler);
	}

	private void BtnHandler()
	{
		switch (UIButton.current.name)
		{
		case "ctrl_ButtonGo":
		{
			RoleData roleData = GlobalFunctions.GetRoleData();
			// WindowData must be a boxed short, as AthleticsPanelMediator opens it; a boxed int
			// would throw InvalidCastException.
			short type = (short)panel.WindowData;
			if (type == 1)
			{
				// Shortfall is required gold minus held gold. For example, 500 required and 320
				// held gives 180, which is passed to the prompt.
				int num = (int)GlobalFunctions.GetPublicValue(63) - roleData.gold;
				if (num > 0)
				{
					GlobalFunctions.PopResUnenoughTip(1, num, delegate
					{
						GlobalFunctions.SendMsg("8001", type);
						GlobalFunctions.GetProxy<ItemProxy>().RoleOpenItemList = openItem;
					});
					// Breaking here means the message is sent only if the prompt invokes the
					// callback.
					break;
				}
			}
			else if (roleData.diamond < GlobalFunctions.GetPublicValue(64))
			{
				GlobalFunctions.PopResUnenoughTip(2, 0);
				break;
			}
			// Reached in coin mode with no shortfall, or in other modes when diamonds suffice.
			GlobalFunctions.SendMsg("8001", type);
			GlobalFunctions.GetProxy<ItemProxy>().RoleOpenItemList = openItem;
			break;
		}
		case "SpriteQc":
			GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Mount);
			break;
		case "SpriteHb":
			GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Pet);
			break;
		case "SpriteTx":
			GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, CardType.Skill);
			break;
		}
	}

	private AthleticsPreparePanel panel
	{
		get
		{
			return m_Window as AthleticsPreparePanel;
		}
	}
}
