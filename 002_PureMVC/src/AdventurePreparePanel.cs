/*
 * Prepares an adventure level: WindowData's text form is parsed as the level id, and the level
 * config, the pass record and the player's role fill the screen. The level's three tasks are
 * marked done by comparing their slot number with the stars earned. The hero, pet and mount models
 * and the level name are loaded. Up to three reward slots are shown, each by its configured type.
 */
using UnityEngine;

public class AdventurePreparePanel : BaseWindow
{
    public UIButton ctrl_SpriteQc;
    public UIAnimationObject ctrl_Model_Mount;
    public UIButton ctrl_SpriteTx;
    public UIAnimationObject ctrl_Model_Role;
    public UIButton ctrl_SpriteHb;
    public UIAnimationObject ctrl_Model_Pet;
    public UIButton ctrl_ButtonGo;
    public UILabel ctrl_LabelRoleName;
    public UILabel ctrl_LabelRoleLv;
    public UILabel ctrl_LabelName;
    public UISprite ctrl_task1;
    public UISprite ctrl_task2;
    public UISprite ctrl_task3;
    public UISprite ctrl_1;
    public UISprite ctrl_2;
    public UISprite ctrl_3;
    public UISprite Sprite_bg1;
    public UISprite Sprite_bg2;
    public UISprite Sprite_bg3;
    public AdventurePreparePanel()
    {

    }
    public override void InitWindowOnAwake()
    {
        preWindowID = WindowID.WindowID_MainPanel;
        windowID = WindowID.WindowID_AdventurePreparePanel;
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.windowType = UIWindowType.Normal;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.backgroundType = UIWindowBackground.Map_Bg;

        base.InitWindowOnAwake();
    }

    public override void RefreshWindowData()
    {
        UIController.GetInstance().beforceToShowBack = true;
        // The level id comes from WindowData.ToString(), so either a boxed int or a numeric string
        // works.
        int levelId = int.Parse(this.WindowData.ToString());
        LevelData data = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelData(levelId);
        this.ctrl_LabelName.text = data.levelName;

        //记录当前关卡，当结束战斗后出现在相应的星球界面
        if (data.levelType == 1)//主线
        {
            GlobalVariables.CurChooseZoneId = data.group;
            GlobalVariables.CurChooseStageId = levelId;
        }


        LevelPassInfo pass = GlobalFunctions.GetProxy<LevelDataProxy>().GetLevelPassDataById(levelId);

        // Slot 0 is null in these arrays so that the loop index i is both the task number and the
        // star count it needs.
        object[][] sprites = 
        { 
            null,
            new object[]{this.ctrl_task1.transform,data.taskId_01},
            new object[]{this.ctrl_task2.transform,data.taskId_02},
            new object[]{this.ctrl_task3.transform,data.taskId_03}
        };

        UISprite[] spritesOverc = { null, this.ctrl_1, this.ctrl_2, this.ctrl_3 };
        for (int i = 1; i < sprites.Length; i++)
        {
            // Task i counts as complete when the pass record has at least i stars; with 2 stars,
            // tasks 1 and 2 are shown complete and task 3 is not.
            bool isComplete = i <= pass.star;
            Transform newSp = sprites[i][0] as Transform;
            int gameTaskId = (int)sprites[i][1];

            SetTaskInfo(newSp, gameTaskId, isComplete);
            spritesOverc[i].gameObject.SetActive(isComplete);
        }

        RoleData role = GlobalFunctions.GetRoleData();
        this.ctrl_Model_Role.LoadHeroModel(role);
        this.ctrl_Model_Pet.LoadCardModel(role.petCardId, null);
        this.ctrl_Model_Mount.LoadCardModel(role.mountCardId, null);
        // The name and level labels come from the leader config looked up by the current role's
        // id.
        LeaderData mysql = GlobalFunctions.GetProxy<RoleProxy>().GetData(role.roleId);
        this.ctrl_LabelRoleName.text = mysql.name;
        this.ctrl_LabelRoleLv.text = mysql.Lv.ToString();

        UISprite[] bgs = { null, this.Sprite_bg1, this.Sprite_bg2, this.Sprite_bg3 };
        // Each reward slot holds a pair of reward type and amount, again indexed from 1.
        int[][] rewards = 
        {
            null,
            new int[]{data.rewardType_01,data.rewardNum_01},
            new int[]{data.rewardType_02,data.rewardNum_02},
            new int[]{data.rewardType_03,data.rewardNum_03}
        };

        for (int i = 1; i < bgs.Length; i++)
        {
            UISprite bg = bgs[i];
            int type = rewards[i][0];
            int number = rewards[i][1];

            if (bg != null)
            {
                bg.gameObject.SetActive(false);
                // A slot stays hidden unless its reward type is above 0.
                if (type > 0)
                {
                    bg.gameObject.SetActive(true);
                    // The child names carry the slot number, so slot 2 looks for "ctrl_Label_JL2"
                    // and "ctrl_Sprite_JL2".
                    UILabel lab = bg.transform.FindChild("ctrl_Label_JL" + i).GetComponent<UILabel>();
                    lab.text = number.ToString();

                    UISprite sp = bg.transform.FindChild("ctrl_Sprite_JL" + i).GetComponent<UISprite>();
                    // Reward type 1 shows the gold sprite, and any other positive type shows the
                    // diamond sprite.
                    string spName = type == 1 ? EnumHandler.GetDescription(ResEnum.Gold) : EnumHandler.GetDescription(ResEnum.Diamond);
                    sp.spriteName = spName;
                }
            }
        }
    }

    /// <summary>
    /// Fills one task row: the description, the not-done and done labels, and a star sprite. An
    /// unknown task id leaves the row as it was.
    /// </summary>
    private void SetTaskInfo(Transform trans, int taskid, bool isC)
    {
        TaskData mytask = GlobalFunctions.GetProxy<TaskProxy>().GetTaskData(taskid);
        if (mytask != null)
        {
            // The mission number is wrapped in NGUI color tags [00ff00]...[-] before it fills the
            // {0} of missionInfo, so only the number turns green.
            trans.FindChild("Label").GetComponent<UILabel>().text = string.Format(mytask.missionInfo, "[00ff00]" + mytask.missionNum + "[-]");
            trans.FindChild("Labelwdc").GetComponent<UILabel>().gameObject.SetActive(!isC);
            trans.FindChild("Labeldc").GetComponent<UILabel>().gameObject.SetActive(isC);
            string spName = "level_nostar";
            if (isC)
            {
                spName = "level_icon_star";
            }

            trans.GetComponent<UISprite>().spriteName = spName;
        }
    }
}
