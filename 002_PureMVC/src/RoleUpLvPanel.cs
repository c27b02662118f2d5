/*
 * Role level-up screen. WindowData is an int config id for RoleProxy.GetData. Refresh shows that
 * config, loads every job from GetLeaderAllJob, and makes the left and right buttons cycle through
 * them with wraparound. InitorUpdateRoleInfo is the shared renderer. It first swaps the given
 * config for the owned leader's config or, for a job not owned, the config with id mainId*100+60.
 * It then fills the icon, skills, three stat bars, bonuses, next-level preview, cost and lock
 * state. UpdateRoleInfo realigns index before rendering.
 */
using UnityEngine;
using System.Collections.Generic;


public class RoleUpLvPanel : BaseWindow {

	public UISprite Sprite_Icon;
	public UILabel LabelNote;
	public UILabel LabelSkill;
	
	public UILabel LabelName;
	public UILabel LabelLv;
	
	public UIProgressBar Bar_ProgressCt;
	public UILabel LabelCt;
	public UIProgressBar Bar_ProgressFx;
	public UILabel LabelFx;
	public UIProgressBar Bar_ProgressHd;
	public UILabel LabelHd;
	
	public UILabel LabelJb;
	public UILabel LabelDf;

	public UILabel LabelJb2;
	public UILabel LabelDf2;
	
	public UIButton BtnOk;

	public UILabel LabelGold;

    public UILabel LabelMF;
	public UILabel LabelLockTip;
    public UILabel LabelTip2;
    public UILabel LabelTip;
    public UILabel LabelNote2;
    public UISprite SpriteRes;

	public Transform RightContent;

    public UIButton BtnLeft;
    public UIButton BtnRight;
	/// <summary>
	/// index is the position in leaderDataList of the job on screen; both arrow handlers read and
	/// write it.
	/// </summary>
	[HideInInspector]
	public List<LeaderData> leaderDataList;
    private int index = 0;
	[HideInInspector]
	public short jobtyp;
	public RoleUpLvPanel()
	{
	}

	[HideInInspector]
	public LeaderData config;
	public override void InitWindowOnAwake()
	{
		preWindowID = WindowID.WindowID_SelectRolePanel;
		windowID = WindowID.WindowID_RoleUpLvPanel;

        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.windowType = UIWindowType.Normal;
        openinfo.topBarMode = UITopBarMode.Need;
        openinfo.backgroundType = UIWindowBackground.DrawCard_Bg;
        openinfo.sound = UISound.None;

		base.InitWindowOnAwake ();
	}

	public override void RefreshWindowData()
	{
		UIController.GetInstance().beforceToShowBack = true;
		// The cast requires WindowData to be a boxed int; a null config from GetData skips the
		// first render, but the job list and arrows are still set up.
		int lv = (int)WindowData;
		var p = GlobalFunctions.GetProxy<RoleProxy>();
		LeaderData _config = p.GetData (lv);
		if(_config!=null)
		{
            InitorUpdateRoleInfo(_config);
		}
		leaderDataList = p.GetLeaderAllJob ();
        // FindIndex returns -1 when _config is null or no job matches. From -1, Left goes to the
        // last job and Right goes to the first.
        index = leaderDataList.FindIndex(obj =>
        {
            return _config != null && _config.jobType == obj.jobType;
        });
        EventDelegate.Set(BtnLeft.onClick, () =>
        {
            // Example with 4 jobs: from index 0, Left gives -1, which wraps to 3; from 3, Right
            // gives 4, which wraps to 0.
            index--;
            int count = leaderDataList.Count - 1;
            index = index < 0 ? count : index;
            InitorUpdateRoleInfo(leaderDataList[index]);
        });
        EventDelegate.Set(BtnRight.onClick, () =>
        {
            index++;
            int count = leaderDataList.Count - 1;
            index = index > count ? 0 : index;
            InitorUpdateRoleInfo(leaderDataList[index]);
        });

		base.RefreshWindowData ();
	}

    public void UpdateRoleInfo(LeaderData config)
    {
        var p = GlobalFunctions.GetProxy<RoleProxy>();
        leaderDataList = p.GetLeaderAllJob();
        // index is realigned with the shown job so the arrows continue from it.
        index = leaderDataList.FindIndex(obj =>
        {
            return config.jobType == obj.jobType;
        });
        InitorUpdateRoleInfo(config);
    }

	public void InitorUpdateRoleInfo(LeaderData config)
	{
		jobtyp = (short)config.jobType;
		var p = GlobalFunctions.GetProxy<RoleProxy>();
		var _profess = p.GetLeaderByJobType(jobtyp);
		
		// An owned job is shown at the owned leader's configId. A job not owned uses id
		// mainId*100+60, so mainId 3 looks up 360. If either lookup returns null, the passed
		// config is kept.
		if(_profess!=null)
		{
			var dataDetail = p.GetData(_profess.configId);
			if(dataDetail!=null)
			{
				config = dataDetail;
			}
		}
		else
		{
			int factLv = config.mainId*100+60;
			var dataDetail = p.GetData(factLv);
			if(dataDetail!=null)
			{
				config = dataDetail;
			}
		}
		
		// The resolved config is stored on the panel and is the one the max-level branch below
		// reads.
		this.config = config;
		
		GlobalFunctions.SetSprite (Sprite_Icon, "charicon", config.icon);
		LabelNote.text = config.text;
		string str = string.Empty;
		// Skill names are joined with commas and the trailing comma is trimmed afterwards, so
		// skills A and B give "A,B". With no skill list, public text 7056 is shown untrimmed, and
		// an empty list leaves an empty string.
		if (config.GetSkills != null)
		{
			foreach (int skillId in config.GetSkills) 
			{
				var s = GlobalFunctions.GetProxy<SkillProxy>().GetSkillData(skillId);
				str = str + s.skillName+",";
			}
		}else{
			str = GlobalFunctions.GetPublicText(7056);
		}
		
		
		if(config.GetSkills != null && !string.IsNullOrEmpty(str))
		{
			str = str.Substring(0,str.Length-1);
		}
		LabelSkill.text =str;
		LabelName.text = config.name;
		LabelLv.text = "Lv:" + config.Lv;
		
		// A bar already above zero gets a TweenProgressBar with the difference and 0.5 as
		// arguments; a bar at zero is set directly. Example: 0.4 now and 0.7 new passes 0.3.
		float proportion = GlobalFunctions.GetProportion (config.start, config.MaxStart);
		if(Bar_ProgressCt.value > 0)
		{
			TweenProgressBar.Begin(Bar_ProgressCt.gameObject,  proportion - Bar_ProgressCt.value, 0.5f);
		}
		else
		{
			Bar_ProgressCt.value = proportion;
		}
		
		LabelCt.text = config.GetStart.ToString ();
		proportion = GlobalFunctions.GetProportion (config.fly, config.MaxFly);
		
		if(Bar_ProgressFx.value > 0)
		{
			TweenProgressBar.Begin(Bar_ProgressFx.gameObject, proportion - Bar_ProgressFx.value, 0.5f);
		}
		else
		{
			Bar_ProgressFx.value = proportion;
		}
		
		LabelFx.text = config.Getfly.ToString ();
		proportion = GlobalFunctions.GetProportion (config.deadfly, config.MaxDeadfly);
		if(Bar_ProgressHd.value > 0)
		{
			TweenProgressBar.Begin(Bar_ProgressHd.gameObject, proportion - Bar_ProgressHd.value, 0.5f);	
		}
		else
		{
			Bar_ProgressHd.value = proportion;
		}
		
		LabelHd.text = config.Getdeadfly.ToString ();
		// The ratios are shown as percentages: Getgold 0.25 shows "25%".
		LabelJb.text = config.Getgold * 100f + "%";
		LabelDf.text = config.Getperformance * 100f + "%";
		BtnOk.isEnabled = true;
        // At or above the level limit from GetPublicValue(31), BtnOk stays visible but disabled,
        // and the second column repeats the current values.
        if ((int)config.Lv >= GlobalFunctions.GetPublicValue(31))
        {
            LabelTip.gameObject.SetActive(false);
            LabelTip2.gameObject.SetActive(true);
            BtnOk.gameObject.SetActive(true);
            BtnOk.isEnabled = false;
            LabelJb2.text = this.config.Getgold * 100f + "%";
            LabelDf2.text = this.config.Getperformance * 100f + "%";
            LabelNote2.text = this.config.note;
        }
		else
		{
			// The preview uses config id+1 only if that config exists and the job is owned;
			// otherwise the current values are repeated. A job that is not owned also disables
			// BtnOk.
			var _nextLvConfig = p.GetData(config.Id+1);
			if(_nextLvConfig!=null && _profess!=null)
			{
                LabelJb2.text = _nextLvConfig.Getgold * 100f + "%";
                LabelDf2.text = _nextLvConfig.Getperformance * 100f + "%";
                LabelNote2.text = _nextLvConfig.note;
			}
			else
			{
                LabelJb2.text = this.config.Getgold * 100f + "%";
                LabelDf2.text = this.config.Getperformance * 100f + "%";
                LabelNote2.text = this.config.note;
			}
			
			if(p.GetLeaderByJobType(config.jobType)==null)
			{
				BtnOk.isEnabled = false;
			}
            LabelTip.gameObject.SetActive(true);
            LabelTip2.gameObject.SetActive(false);
		}

        // moneytype 1 shows the gold sprite; any other value shows the diamond sprite.
        SpriteRes.spriteName = (config.moneytype == 1) ? EnumHandler.GetDescription(ResEnum.Gold) : EnumHandler.GetDescription(ResEnum.Diamond);
        LabelGold.text = config.moneynum.ToString();
        
        //觉醒后相应的消耗值变为魔符数量
        SpriteRes.gameObject.SetActive(!GlobalFunctions.GetRoleData().isUpJs);
        LabelMF.gameObject.SetActive(GlobalFunctions.GetRoleData().isUpJs);
		
		LabelLockTip.gameObject.SetActive(false);
		// When the job is not owned, the unlock text is shown and both cost displays are hidden,
		// overriding the visibility set just above.
		var proD = GlobalFunctions.GetProxy<RoleProxy>().GetLeaderByJobType(jobtyp);
		if(proD==null)
		{
			LabelLockTip.gameObject.SetActive(true);
			LabelLockTip.text = config.UnlockDes;
            SpriteRes.gameObject.SetActive(false);
            LabelMF.gameObject.SetActive(false);
		}
	}
}
