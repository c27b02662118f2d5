/*
 * Card shop screen. On refresh it starts its music and shows each of the three lottery tiers'
 * prices from CardProxy on the matching label.
 */
using UnityEngine;

/// <summary>
/// 卡牌商店
/// </summary>
public class LotteryCardPanel : BaseWindow
{
	public UIButton BtnLucky;
	public UILabel LabelLucky;
	
	public UIButton BtnRare;
	public UILabel LabelRare;
	
	public UIButton BtnEpic;
	public UILabel LabelEpic;
	
	public override void InitWindowOnAwake ()
	{
		this.windowID = WindowID.WindowID_LotteryCardPanel;
		// MainPanel is recorded as this window's previous window before the base initialisation
		// runs.
		this.preWindowID = WindowID.WindowID_MainPanel;
		base.InitWindowOnAwake ();
		this.openinfo.windowType = UIWindowType.Normal;
		this.openinfo.showMode = UIWindowShowMode.HideOther;
		this.openinfo.topBarMode = UITopBarMode.Need;
		this.openinfo.backgroundType = UIWindowBackground.CardShop_Bg;
	}
	
	public override void RefreshWindowData ()
	{
		SoundManager.GetInstance ().PlaySound (SoundType.CARDSHOP_LOOP, false);
		UIController.GetInstance().beforceToShowBack = true;
		
		LotteryCardData data = null;
		// Tiers 1, 2 and 3 map to the Lucky, Rare and Epic labels; a tier with no data leaves its
		// label's text as it was.
		for (int i = 1; i <= 3; i++) {
			data = GlobalFunctions.GetProxy<CardProxy> ().GetLData (i);
			if (data != null) {
				if (i == 1) {
					LabelLucky.text = data.moneynum.ToString ();
				} else if (i == 2) {
					LabelRare.text = data.moneynum.ToString ();
				} else if (i == 3) {
					LabelEpic.text = data.moneynum.ToString ();
				}
			}
		}
	}
}
