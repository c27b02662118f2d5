/*
 * Runs the in-level HUD: score, power bar, mission counter, timed mission prompts, an enemy
 * caution line, a held card that can flash or fly, and a role card during the tutorial scene.
 * RefreshWindowData resets the HUD from an optional LevelPanelInfo; the other public methods are
 * called while the level plays. Several effects hide themselves through DelayDoAction. The card
 * flash uses a TimeInfoManager timer whose handle is kept, so that ShowCard and DestroyWindow can
 * stop it.
 */
using UnityEngine;

public class LevelPanelInfo
{
    public LevelTaskInfo taskInfo;
	public int levelId;
}

/// <summary>
///  关卡界面
/// </summary>
public class LevelPanel : BaseWindow
{
    public UIButton Button_Pause;
    public UILabel Label_Score;
    public UIProgressBar Progress_Power;
    public UILabel Label_Power;

    public Transform E_Renwuwancheng_01;

    public UISprite Sprite_Mission;
    public UILabel Label_Mission;
    public UILabel Label_Object;
    public UILabel Label_Total;

    public UILabel Label_Info;
    public Transform Mission_Prompt;
    //FlyEnemy的警示线
    public UIWidget CautionLine;
    //Card 显示
    public CardDisplay Card;
	public Transform CardFly;

	public Transform Top;

	//角色卡片
	public Transform RoleCard;
	public Transform RoleItem;
	public Transform RoleContent;

    [HideInInspector]
    public bool IsAdventurous = false;
    bool m_bShowCard;
    /// <summary>
    /// Handle of the flash timer; 0 means no timer is running.
    /// </summary>
    long m_FlashTimer;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_LevelPanel;
        base.InitWindowOnAwake();
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.windowType = UIWindowType.Normal;
        this.openinfo.isStartWindow = true;
    }

    public override void RefreshWindowData()
    {
        if (this.WindowData != null)
        {
			LevelPanelInfo panelInfo = this.WindowData as LevelPanelInfo;
			// The pause button is hidden only for level ids 30101 and 38101.
			Button_Pause.gameObject.SetActive (panelInfo.levelId != 30101 && panelInfo.levelId != 38101);
			if (panelInfo.taskInfo != null) {

				LevelTaskInfo task = panelInfo.taskInfo;
				Top.gameObject.SetActive (true);
				// The mission counter starts at 0 out of the task's missionNum.
				this.SetMission (0, task.missionNum);
				Label_Object.text = task.config.tagert_note;
				Sprite_Mission.spriteName = GlobalFunctions.GetIconByTaskId (task.taskId);
				Mission_Prompt.gameObject.SetActive (false);
			} else {
				Top.gameObject.SetActive(false);
			}
        }
        else
        {
			Top.gameObject.SetActive(false);
        }
        IsAdventurous = (this.WindowData != null);

        //初始化数据
        Label_Score.text = "0";
        Progress_Power.value = 0;
        Label_Power.text = "0%";
		Card.gameObject.SetActive (false);

		//新手过程要求显示角色卡片
		if (GlobalVariables.inGuideScene) {
			// In the tutorial scene the role card is shown and waits for a click.
			ShowRoleCard();
		}else {
			RoleCard.gameObject.SetActive (false);
		}


    }

    public override void ResetWindow()
    {
        this.RefreshWindowData();
    }

    public void SetMission(int mission, int total)
    {
        // Passing -1 keeps the current count and updates only the total. For example,
        // SetMission(3, 10) shows "3" and "/10".
        if (mission != -1)
        {
            Label_Mission.text = mission.ToString();
        }
        Label_Total.text = "/" + total;
    }

    public void PlayFinishEffect()
    {
        if (E_Renwuwancheng_01 != null)
        {
			SoundManager.GetInstance ().PlaySound (SoundType.R_GAME_OVER, false);
            E_Renwuwancheng_01.gameObject.SetActive(true);
            // The effect is hidden again after a delay of 1.5.
            this.DelayDoAction(() =>
            {
                E_Renwuwancheng_01.gameObject.SetActive(false);
            }, 1.5f);
        }
    }

    public void ShowPrompt(LevelTaskInfo task)
    {
        // The prompt text is the star count, the 星目标 label and missionInfo formatted with
        // missionNum. Star sprite 2 is shown here; ShowNoComTaskTip shows star sprite 1 instead.
        Label_Info.text = task.taskStar + "星目标:" + (string.Format(task.config.missionInfo, task.missionNum));
        Mission_Prompt.gameObject.SetActive(true);
        Mission_Prompt.FindChild("Sprite_star_2").gameObject.SetActive(true);
        Mission_Prompt.FindChild("Sprite_star_1").gameObject.SetActive(false);
        this.DelayDoAction(() =>
        {
            Mission_Prompt.gameObject.SetActive(false);
        }, 2.0f);
    }

    public void ShowNoComTaskTip(LevelTaskInfo task)
    {
        if (task == null)
        {
            return;
        }
        // The tip appears after a delay of 3 and hides after another 3, so it is visible from 3 to
        // 6 after the call. A null task shows nothing.
        this.DelayDoAction(() =>
        {
            Label_Info.text = task.taskStar + "星目标:" + (string.Format(task.config.missionInfo, task.missionNum));
            Mission_Prompt.gameObject.SetActive(true);
            Mission_Prompt.FindChild("Sprite_star_1").gameObject.SetActive(true);
            Mission_Prompt.FindChild("Sprite_star_2").gameObject.SetActive(false);
            this.DelayDoAction(() =>
            {
                Mission_Prompt.gameObject.SetActive(false);
            }, 3.0f);
        }, 3);
    }

	public void ShowFlyEnemyWaring(float targetY)
    {
        if (this.CautionLine != null)
        {
            this.CautionLine.gameObject.SetActive(true);
		
            // Only the world y changes; x and z keep the line's current position.
            Vector3 target = this.CautionLine.transform.position;
			target.Set(target.x, targetY, target.z);
            this.CautionLine.transform.position = target;
        }
    }

    public void HideFlyEnemyWarning()
    {
        if(this.CautionLine != null)
        {
            this.CautionLine.gameObject.SetActive(false);
        }
    }

    public void ShowCard(int cardId)
    {
        // Any running flash is stopped first, so the card does not keep toggling after it is
        // replaced or hidden.
        this.StopFlash();
        // cardId 0 hides the card and makes later FlashCard calls do nothing.
        if (cardId == 0)
        {
            this.m_bShowCard = false;
            Card.gameObject.SetActive(false);
        }
        else
        {
            this.m_bShowCard = true;
            Card.gameObject.SetActive(true);
            Card.SetTotalData(cardId);
        }
    }

    public void FlashCard()
    {
        if (m_bShowCard)
        {
            // Each time the timer fires, with an interval of 0.15, the callback flips the card
            // between shown and hidden.
            m_FlashTimer = TimeInfoManager.instance.AddTimer(0.15f, () =>
            {
                bool show = Card.gameObject.activeSelf;
                Card.gameObject.SetActive(!show);
            });
            
        }
    }

    void StopFlash()
    {
        if(m_FlashTimer != 0)
        {
            TimeInfoManager.instance.StopTimer(m_FlashTimer);
            m_FlashTimer = 0;
        }
    }

    public void ShowCardFly(int cardId)
    {
        this.CardFly.gameObject.SetActive(true);
        CardDisplay card = CardFly.GetComponent<CardDisplay>();
        card.SetTotalData(cardId);

        TweenPosition tween = this.CardFly.GetComponent<TweenPosition>();
        // The tween restarts from its beginning on every call, so each card flies the same path.
        tween.ResetToBeginning();
        tween.PlayForward();
        // When the flight ends, OnCardFlyed unpauses the game.
        tween.SetOnFinished(OnCardFlyed);
    }

    void OnCardFlyed()
    {
        GlobalFunctions.SetGamePause(false);
    }

    public override void DestroyWindow()
    {
        base.DestroyWindow();
        // Stopping the timer keeps its callback from toggling Card after the window is destroyed.
        StopFlash();
    }
	//展示角色卡片
	void ShowRoleCard()
	{
		RoleItem.gameObject.SetActive (false);
		RoleCard.gameObject.SetActive (true);
		CardRotation rotation = RoleContent.GetComponent<CardRotation> ();
		// Rotation stays off until the card is clicked.
		rotation.enabled = false;
		UIEventListener.Get (RoleCard.gameObject).onClick += RoleCardClick;

	}

	void RoleCardClick(GameObject obj)
	{
		// The handler removes itself, so the click sequence runs once per ShowRoleCard.
		UIEventListener.Get (RoleCard.gameObject).onClick -= RoleCardClick;
		CardRotation rotation = RoleContent.GetComponent<CardRotation> ();
		rotation.enabled = true;
		// RoleItem appears after a delay of 3. At 4 the card hides and ON_GUIDE_CARD_GET is sent.
		this.DelayDoAction (() => {
			RoleItem.gameObject.SetActive(true);
		}, 3);

		this.DelayDoAction (() => {
			RoleCard.gameObject.SetActive(false);
			GlobalFunctions.SendNotification ("ON_GUIDE_CARD_GET");
		}, 4);
	}
}
