/*
 * Pause popup shown during a run. RefreshWindowData pauses the game, plays the pause sound, hooks
 * up the button and sprite click handlers, and sets the sound and effect icons from
 * GlobalVariables.RUNGAME_SOUND and RUNGAME_SEFF. When WindowData is true, it also shows the
 * Sprite_Object block, which UpdateInfo fills with the role icon and three level tasks.
 * SpriteHandler toggles one audio channel per click. BtnHandler hides the panel first, then either
 * sends ON_DEAD_END_LEVEL or unpauses the game.
 */
using UnityEngine;

public class PausePanel : BaseWindow 
{
	public UIButton Button_Revive;
	public UIButton Button_Return;
	public TextureComponent Texture_Revive;
    public UISprite Sprite_Sound;
    public UISprite Sprite_Eff;
    public UISprite charicon;
    public Transform ctrl_task1;
    public Transform ctrl_task2;
    public Transform ctrl_task3;
    public Transform Sprite_Object;
	
	public PausePanel()
    {
	}
	
	public override void  InitWindowOnAwake()
	{
		// windowID is assigned before the base call so it is already set while the base
		// initialisation runs.
		windowID = WindowID.WindowID_PausePanel;
		base.InitWindowOnAwake();

        // These open settings are written after the base call, so they replace anything the base
        // call put into openinfo.
        openinfo.showMode = UIWindowShowMode.DoNothing;
        openinfo.windowType = UIWindowType.PopUp;
        openinfo.sound = UISound.None;
	}

    private void AddEvents()
    {
        // Both buttons share BtnHandler, which tells them apart by UIButton.current.name, so the
        // GameObject names must stay "Button_Return" and "Button_Revive".
        EventDelegate.Add(Button_Return.onClick, BtnHandler);
        EventDelegate.Add(Button_Revive.onClick, BtnHandler);
        // SpriteHandler switches on obj.name, so these sprite GameObjects must keep the names
        // "Sprite_Sound" and "Sprite_Eff".
        UIEventListener.Get(Sprite_Sound.gameObject).onClick += SpriteHandler;
        UIEventListener.Get(Sprite_Eff.gameObject).onClick += SpriteHandler;
    }

    public void SpriteHandler(GameObject obj)
    {
        switch(obj.name)
        {
            case "Sprite_Sound":
                // The icon shows the state after the click: if the flag is on now, the "off"
                // sprite is set. StartOrPauseSound then receives the negated flag as the new
                // state, with true here for the sound channel and false below for effects.
                if (GlobalVariables.RUNGAME_SOUND)
                {
                    Sprite_Sound.spriteName = "icon_misoff";
                } 
                else
                {
                    Sprite_Sound.spriteName = "icon_mison";
                }
                SoundManager.GetInstance().StartOrPauseSound(true, !GlobalVariables.RUNGAME_SOUND);
                break;
            case "Sprite_Eff":
                if (GlobalVariables.RUNGAME_SEFF)
                {
                    Sprite_Eff.spriteName = "icon_yinxiaoff";
                }
                else
                {
                    Sprite_Eff.spriteName = "icon_yinxiaoon";
                }
                SoundManager.GetInstance().StartOrPauseSound(false, !GlobalVariables.RUNGAME_SEFF);
                break;
        }
    }

	private void BtnHandler()
    {
        // The window is hidden before the switch, so both branches run with the pause panel
        // already closed.
        UIController.GetInstance().HideWindow(WindowID.WindowID_PausePanel);
        switch (UIButton.current.name)
        {
            case "Button_Revive":
                // This branch leaves the game paused and only sends ON_DEAD_END_LEVEL with 0;
                // whatever handles that notification decides what follows.
                GlobalFunctions.SendNotification("ON_DEAD_END_LEVEL", 0);
                break;
            case "Button_Return":
                GlobalFunctions.SetGamePause(false);
                break;
        }
    }

    public override void RefreshWindowData()
    {
		// Opening the panel pauses the game; only the Button_Return path in BtnHandler resumes it.
		GlobalFunctions.SetGamePause (true);
        SoundManager.GetInstance().PlaySound(SoundType.PAUSE);

        AddEvents();

        // Here the icons show the current state (flag on gives the "on" sprite), the opposite of
        // SpriteHandler, which shows the state after a click.
        if (GlobalVariables.RUNGAME_SOUND)
        {
            Sprite_Sound.spriteName = "icon_mison";
        }
        else
        {
            Sprite_Sound.spriteName = "icon_misoff";
        }

        if (GlobalVariables.RUNGAME_SEFF)
        {
            Sprite_Eff.spriteName = "icon_yinxiaoon";
        }
        else
        {
            Sprite_Eff.spriteName = "icon_yinxiaoff";
        }
        Texture_Revive.setTexture("photo/tuzkiphoto_01.png", TextureWrapMode.Clamp);

        Sprite_Object.gameObject.SetActive(false);

        // WindowData is unboxed as bool, so it must be a boxed bool; null or any other type throws
        // before the block below is set.
        bool isShowAdv = (bool)WindowData;
        if (isShowAdv)
        {
            Sprite_Object.gameObject.SetActive(true);
            UpdateInfo();
        } 
        else
        {
            Sprite_Object.gameObject.SetActive(false);
        }
    }

    private void UpdateInfo()
    {
        // The role icon comes from RoleProxy data for the current role's roleId. If
        // AdventurousProxy has no level data, the three task rows keep whatever they showed
        // before.
        var roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
        var roledata = GlobalFunctions.GetRoleData();
        var data = roleProxy.GetData(roledata.roleId);
        charicon.gameObject.SetActive(true);
        GlobalFunctions.SetSprite(charicon, "charicon", data.icon);
        var task = GlobalFunctions.GetProxy<AdventurousProxy>();
        var leveldata = task.GetLevelData;
        if (leveldata != null)
        {
            SetTaskInfo(ctrl_task1, leveldata.taskId_01, task.TaskIsCom(leveldata.taskId_01));
            SetTaskInfo(ctrl_task2, leveldata.taskId_02, task.TaskIsCom(leveldata.taskId_02));
            SetTaskInfo(ctrl_task3, leveldata.taskId_03, task.TaskIsCom(leveldata.taskId_03));
        }
    }

    private void SetTaskInfo(Transform trans, int taskid, bool isC)
    {
        // The star sprite is the default. A level task from AdventurousProxy gives the text and
        // switches to the empty star when not complete. Otherwise TaskProxy data fills the text
        // and the star stays regardless of isC. Example: missionInfo "Get {0}" with missionNum 50
        // gives "Get [00ff00]50[-]", which is NGUI green markup.
        var sprname = "level_icon_star";
        var levelTask = GlobalFunctions.GetProxy<AdventurousProxy>().GetLevelTaskInfo(taskid);
        if (levelTask != null)
        {
            // FindChild looks for a child named exactly "Label"; without one, the GetComponent
            // call fails.
            trans.FindChild("Label").GetComponent<UILabel>().text = string.Format(levelTask.config.missionInfo, 
                "[00ff00]" + levelTask.missionNum + "[-]");
            if (!isC)
            {
                sprname = "level_nostar";     
            }
        }
        else
        {
            var taskdata = GlobalFunctions.GetProxy<TaskProxy>().GetTaskData(taskid);
            trans.FindChild("Label").GetComponent<UILabel>().text = string.Format(taskdata.missionInfo,
               "[00ff00]" + taskdata.missionNum + "[-]");
        }
        trans.GetComponent<UISprite>().spriteName = sprname;
    }
}
