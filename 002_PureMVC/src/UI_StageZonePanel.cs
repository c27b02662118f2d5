/*
 * Zone selection screen: it fills a grid of zones, shows the star progress and the next star
 * target, and adds up to two gift buttons. RefreshWindowData records the scroll baseline that
 * MoveStep uses. It also reopens the stage list if a zone was chosen before and wires the star
 * reward button. ShowGiftButton keeps clones of the gift button template in giftdic by gift id, so
 * later refreshes reuse them.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_StageZonePanel : BaseWindow {

	public UILabel ctrl_LabelStarProgress;
	public UILabel ctrl_LabelMB;
	public UIGrid ctrl_Grid;
	public UIButton ctrl_left;
	public UIButton ctrl_right;
	public UIButton SpriteGift;
	public UILabel LabelTip;
	public UILabel LabelTip2;
	public UISprite Sprite_Tips;
	public UIScrollView ScrollView;
	public UIGrid ctrl_Grid_List;
	public UIButton BtnGift01;

	/// <summary>
	/// Scroll x at the last refresh; MoveStep measures cell alignment from it.
	/// </summary>
	private float viewStartX;
	[HideInInspector]
	Dictionary<int,GameObject> giftdic = new Dictionary<int, GameObject>();
	
	public override void InitWindowOnAwake(){
		preWindowID = WindowID.WindowID_MainPanel;
		windowID = WindowID.WindowID_UI_StageZonePanel;
		base.InitWindowOnAwake ();
		openinfo.windowType = UIWindowType.Normal;
		openinfo.showMode = UIWindowShowMode.HideOther;
		openinfo.topBarMode = UITopBarMode.Need;
		openinfo.backgroundType = UIWindowBackground.Map_Bg;
	}

	public void MoveStep(bool isLeft){
		Vector3 vec3 = ScrollView.panel.cachedTransform.localPosition;
		float step;
		if (!isLeft) {
			// Moves right to the next cell boundary. With cellWidth 200 and an offset of -50, step
			// is 150, so the view ends at -200.
			step = ctrl_Grid.cellWidth - Mathf.Abs((vec3.x - viewStartX) % ctrl_Grid.cellWidth);
			vec3.Set(vec3.x - step,vec3.y,vec3.z); 
		}
		else{
			step = Mathf.Abs((vec3.x - viewStartX) % ctrl_Grid.cellWidth);
			// Within 3 units of a boundary, the view moves a whole cell instead of a tiny step.
			if(step < 3.0f){
				vec3.Set(vec3.x + ctrl_Grid.cellWidth,vec3.y,vec3.z);
			}else{
				vec3.Set(vec3.x + step,vec3.y,vec3.z);
			}
			
		}
		SpringPanel.Begin (ScrollView.panel.cachedGameObject, vec3,ScrollView.dampenStrength, true);

	}
	
	/// <summary>
	///刷新窗口界面数据（窗口界面数据需要刷新时调用）
	/// </summary>
	public override void RefreshWindowData()
	{
		viewStartX = ScrollView.panel.cachedTransform.localPosition.x;
		UIController.GetInstance ().beforceToShowBack = true;
		LevelDataProxy proxy = GlobalFunctions.GetProxy<LevelDataProxy> ();
		ctrl_LabelStarProgress.text = proxy.CurrentStageProgress;
		List<LevelZoneConfig> dataList = proxy.GetZoneList ();
		int childCount = ctrl_Grid.transform.childCount;
		GameObject item = null;
		for (int i=0; i<dataList.Count; ++i)
		{
			if(i<childCount)
				item = ctrl_Grid.transform.GetChild(i).gameObject;
			else
				item = NGUITools.AddChild(ctrl_Grid.gameObject, item);
			item.GetComponent<StageZoneItem>().SetData(dataList[i]);
		}
		ctrl_Grid.repositionNow = true;
		
		// Set while a zone's list is open and cleared when that list hides.
		if (GlobalVariables.CurChooseZoneId != 0) {
			GlobalFunctions.OpenPanel(WindowID.WindowID_UI_StageListPanel,GlobalVariables.CurChooseZoneId);
		}
		EventDelegate.Set(SpriteGift.onClick, delegate {
			// The reward panel opens only once IsComLevel(30107) holds; otherwise tip 7034 is
			// sent.
			if(!proxy.IsComLevel(30107)){
				GlobalFunctions.SendTipMsg(7034);
				return;
			}
			GlobalFunctions.OpenPanel(WindowID.WindowID_StarRewardPanel);
		});
		UpdateTip ();

		// The template stays hidden; ShowGiftButton activates its clones.
		BtnGift01.gameObject.SetActive (false);
		ShowGiftButton ();
	}

	public void UpdateTip()
	{
		LevelDataProxy proxy = GlobalFunctions.GetProxy<LevelDataProxy>();
		int currId = GlobalFunctions.GetRoleData ().nextStartId;
		LevelStartConfig config = proxy.GetLevelStarData (currId);
		int starNum = proxy.GetNowStar;
		// A nonzero id with no config shows only LabelTip2.
		if (config == null && currId != 0) {
			LabelTip.gameObject.SetActive (false);
			LabelTip2.gameObject.SetActive (true);
			Sprite_Tips.gameObject.SetActive (false);
			return;	
		}
		
		// Checked before config is used, since an id of 0 may have no config.
		if (currId==0) {
			LabelTip.gameObject.SetActive (false);
			LabelTip2.gameObject.SetActive (true);
			Sprite_Tips.gameObject.SetActive (false);
			LabelTip2.text = "Max";
			return;
		}

		// When the target is met the tip sprite shows; otherwise the star count needed is shown.
		if (currId == config.Id && starNum >= config.num) {
			LabelTip.gameObject.SetActive (false);
			LabelTip2.gameObject.SetActive (true);
			Sprite_Tips.gameObject.SetActive (true);
		} else {
			LabelTip.gameObject.SetActive (true);
			LabelTip2.gameObject.SetActive (false);
			Sprite_Tips.gameObject.SetActive (false);
			ctrl_LabelMB.text = config.num.ToString ();
		}
	}

	public void ShowGiftButton()
	{
		GiftProxy giftProxy=GlobalFunctions.GetProxy<GiftProxy> ();
		GiftOrderData data= giftProxy.GetGiftOrderData (2);
		
		if (data == null) {
			return;
		}
		int a = 0;
		foreach (GiftOrder val in data.GetGiftOrderList) {
			// At most two buttons are shown; gifts already owned are hidden and not counted.
			if(a>=2){break;}
			
			int giftId=val.Id;
			
			GiftData giftdata = giftProxy.GetData (giftId);

			if(giftdata==null){continue;}
			
			int propid=giftdata.propId;
			
			if(GlobalFunctions.GetProxy<RoleProxy> ().IsContainGift(propid))
			{
				if(giftdic.ContainsKey(giftId))
				{
					giftdic[giftId].gameObject.SetActive(false);
				}

				continue;
			}
			
			
			a=a+1;
			GameObject gift;
			
			if(!giftdic.TryGetValue(giftId,out gift)){
				gift=NGUITools.AddChild(ctrl_Grid_List.gameObject, BtnGift01.gameObject);
				giftdic.Add(giftId,gift);
			} 
			gift.gameObject.SetActive(true);
			
			UISprite sprite = gift.GetComponent<UISprite>();
			sprite.spriteName=giftdata.icon1;
			
			UIButton btn=gift.GetComponent<UIButton>();
			// giftId is declared inside each iteration, so each button opens its own gift.
			EventDelegate.Set(btn.onClick, delegate{
				GlobalFunctions.OpenPanel(WindowID.WindowID_GiftPanel,new GiftPanelInfo(){id = giftId});

			});
			ctrl_Grid_List.repositionNow=true;
			
			
		}
		
		
	}
	
}
