/// <summary>
/// Connects the activity window to notifications and clicks. A task-list notification refreshes the
/// refresh counter, the refresh button state and the task list, and a reward notification redraws a
/// single task. Clicks on the toggle, close and refresh controls are routed by object name to a
/// panel call, window navigation or a server message. The notification handlers do nothing when no
/// ActivityPanel is attached.
/// </summary>
public class ActivityPanelMediator : UIMediator
{
	public ActivityPanelMediator()
		: base(WindowID.WindowID_ActivityPanel)
	{
		RegNotifacationAndHandler("UPDATE_ACTIVITY_TASKLIST", UpdateList);
		RegNotifacationAndHandler("TASK_REWARDGET", AwardGet);
	}

	private void AwardGet(PureMVC.Interfaces.INotification obj)
	{
		if (panel != null)
		{
			// The body is cast with as, so a body that is not a TaskInfo reaches UpdateItem as
			// null.
			panel.UpdateItem(obj.Body as TaskInfo);
		}
	}

	private void UpdateList(PureMVC.Interfaces.INotification obj)
	{
		if (panel != null)
		{
			ActivityPanelInfo activityPanelInfo = (ActivityPanelInfo)obj.Body;
			panel.ctrl_LabelRefreshCount.text = activityPanelInfo.refreshCount.ToString();
			// The button is enabled only while the count is positive; a count of 0 shows "0" and
			// disables refreshing.
			panel.ctrl_BtnRefresh.isEnabled = activityPanelInfo.refreshCount > 0;
			panel.UpdateTaskList(activityPanelInfo.list);
		}
	}

	protected override void AddEvents()
	{
		UIEventListener.Get(panel.ctrl_toggle1.gameObject).onClick += ClickHandler;
		UIEventListener.Get(panel.ctrl_BtnClose.gameObject).onClick += ClickHandler;
		UIEventListener.Get(panel.ctrl_BtnRefresh.gameObject).onClick += ClickHandler;
	}

	private void ClickHandler(UnityEngine.GameObject go)
	{
		// The switch matches GameObject names, so renaming a control in the scene drops its click
		// without error.
		switch (go.name)
		{
		case "ctrl_toggle1":
			panel.ChooseIndex(0);
			break;
		case "ctrl_BtnClose":
			UIController.GetInstance().ReturnWindow();
			break;
		case "ctrl_BtnRefresh":
			GlobalFunctions.SendMsg("5005", null);
			break;
		}
	}

	/// <summary>
	/// Detaches exactly the handlers AddEvents attached; C# delegates add one invocation per +=, so
	/// a missing -= would fire ClickHandler twice after the next AddEvents.
	/// </summary>
	protected override void RemoveEvents()
	{
		UIEventListener.Get(panel.ctrl_toggle1.gameObject).onClick -= ClickHandler;
		UIEventListener.Get(panel.ctrl_BtnClose.gameObject).onClick -= ClickHandler;
		UIEventListener.Get(panel.ctrl_BtnRefresh.gameObject).onClick -= ClickHandler;
	}

	private ActivityPanel panel
	{
		get
		{
			// Null when m_Window is missing or is not an ActivityPanel.
			return m_Window as ActivityPanel;
		}
	}
}
