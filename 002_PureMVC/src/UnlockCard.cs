/*
 * A popup that shows what unlocks one card and offers to unlock it for a cost. WindowData is an
 * int array holding the card id and then an index. The card's art and frame come from CardProxy,
 * the unlock conditions from UnlockProxy, and the cost from public value 21. Both buttons share
 * BtnHandler, which tells them apart by GameObject name.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnlockCard : BaseWindow {

	public UIButton ctrl_Btn_OK;
	public UIButton ctrl_Btn_Buy;
	public UISprite CardTexture;
	public UISprite SpriteQuality;
	public UISprite Decorate;
	public UIGrid Grid_List;
	public UILabel LabelExpense;

	static Dictionary<string,int> pu;
	
	public override void InitWindowOnAwake(){
		
		windowID = WindowID.WindowID_UnlockCard;
		base.InitWindowOnAwake ();
		openinfo.windowType = UIWindowType.PopUp;
	}
	
	/// <summary>
	///刷新窗口界面数据（窗口界面数据需要刷新时调用）
	/// </summary>
	public override void RefreshWindowData()
	{
		// Element 0 is the card config id; element 1 is an index sent back with the unlock
		// request.
		int[] cardIdAndIndex = (int[])WindowData;
		int cardId = cardIdAndIndex [0];
		CardProxy cardProxy = GlobalFunctions.GetProxy <CardProxy>();
		CardData cardData = cardProxy.GetData (cardId);
		string desc = EnumHandler.GetExDescription(typeof(CardType),cardData.type.ToString());
		GlobalFunctions.SetSprite(CardTexture,desc,cardData.cardIcon);
		if(cardData.quality==5 || cardData.quality == 4){
			Decorate.spriteName= (cardData.quality == 5)?"selcard_icon_gold01":"selcard_icon_blue01";
			Decorate.gameObject.SetActive(true);
		}else{
			Decorate.gameObject.SetActive(false);
		}
		string desc1 = EnumHandler.GetDescription(typeof(CardQuality),cardData.quality.ToString());
		SpriteQuality.spriteName= desc1;

		UnlockProxy unLockProxy = GlobalFunctions.GetProxy <UnlockProxy>();
		UnlockData unlockData = unLockProxy.GetUnlockData (cardData.groupId);
		// For level conditions, the first grid child is the template and is filled with param1;
		// two clones take param2 and param3.
		if (unlockData.type == (int)UnlockCardType.LevelId) {
			Transform child = Grid_List.transform.GetChild(0);
			child.GetComponent<SimpleAnaComponent>().SetData(unlockData.param1);
			GameObject levelItem2 = NGUITools.AddChild(Grid_List.gameObject,child.gameObject);
			levelItem2.GetComponent<SimpleAnaComponent>().SetData(unlockData.param2);
			GameObject levelItem3 = NGUITools.AddChild(Grid_List.gameObject,child.gameObject);
			levelItem3.GetComponent<SimpleAnaComponent>().SetData(unlockData.param3);
			Grid_List.repositionNow = true;
		} 

		EventDelegate.Add(ctrl_Btn_Buy.onClick, BtnHandler);
		EventDelegate.Add(ctrl_Btn_OK.onClick, BtnHandler);
		float diamondUnlock = GlobalFunctions.GetProxy<PublicTConfigProxy> ().GetPublicValueById (21);
		LabelExpense.text = diamondUnlock.ToString ();
		
	}

	void BtnHandler()
	{
		// The case names must match the button GameObjects, ctrl_Btn_Buy and ctrl_Btn_OK.
		switch (UIButton.current.name) {
		case "ctrl_Btn_Buy":
			float needGold = GlobalFunctions.GetProxy<PublicTConfigProxy> ().GetPublicValueById (21);
			// The request is sent only from the expense popup's confirm callback, which reads
			// WindowData again at that point. It encodes the index as a short before the card id
			// as an int, sends 2009 and closes this window.
			ExpensePanelData data = ExpensePanelData.Create(2,(int)needGold,string.Format("是否消耗{0}钻石解锁这张卡牌",needGold),delegate {
			int[] cardIdAndIndex = (int[])WindowData;
			UnitySocket.ByteArray buff = new UnitySocket.ByteArray();
			UnitySocket.EnCodeMsg.EncodeShort(buff,(short)cardIdAndIndex[1]);
			UnitySocket.EnCodeMsg.EncodeInt(buff,cardIdAndIndex[0]);
			GlobalFunctions.SendByteArrayMsg("2009", buff);
			GlobalFunctions.ClosePanel (WindowID.WindowID_UnlockCard);
			},null,"解锁");
			 GlobalFunctions.OpenPanel(WindowID.WindowID_ExpensePopPanel,data,false);
			break;
		case "ctrl_Btn_OK":
			GlobalFunctions.ClosePanel(windowID);
			break;
		}

	}
	
}
