/*
 * Lays out and draws one card slot in an album grid from a CardInfo. SetData calls UpData, which
 * gets the card's config from CardProxy and hides every button and overlay. UpData then turns on
 * only the pieces that fit the card: the Own state, the Unlock state, or configId 0, which is
 * drawn from the group's first config. SetData then places the slot by quality and type, using two
 * counters the caller keeps across calls. Clicking the slot opens the card operate panel with the
 * last CardInfo that was set.
 */
using UnityEngine;

public class AlbumCard : MonoBehaviour {
	
	public UISprite SpriteQuality;
	public Transform Content;
	public UILabel LabelName;
	public UISprite SpriteCard;
	public StarComponent CardStar;
	public UISprite Decorate;
	public UILabel LabelNew;
	public Transform BtnUnlock;
	public Transform BtnCombine;
	public UILabel UnlockDescribe;
	/// <summary>
	/// Set by UpData and passed to the operate panel on click.
	/// </summary>
	public CardInfo AlbumCardInfo{ get; private set;}
	public Transform light_enable;
	/// <summary>
	/// Quality 4 and 5 cards ignore index and go after the normal slots. Their position comes from
	/// the bluecount and redcount the caller passes by ref, and each call bumps one counter, so
	/// both must start at 0. With CardBoxWidth 100 and maxNormal 6, the second quality 4 card
	/// (bluecount 1) lands at 100*7+45 = 745.
	/// </summary>
	public void SetData(CardInfo info,int index,
	                    int maxNormal, int maxBlue, 
	                    ref int bluecount, ref int redcount){
		CardData cardData = UpData(info);
		float xPosition = 0;
		if (cardData.quality == 4) {
			xPosition = ((int)AlbumPanel.CardBoxWidth) * (maxNormal + bluecount) + (AlbumPanel.CardBoxWidth -10)/2;
			bluecount = bluecount + 1;
		} else if(cardData.quality == 5){
			xPosition = ((int)AlbumPanel.CardBoxWidth) * (maxNormal + maxBlue + redcount) + (AlbumPanel.CardBoxWidth * 2 -20)/2;
			redcount = redcount + 1;
		}
		else 
			xPosition = (int)AlbumPanel.CardBoxWidth * index;
		// Rows by type: Soldier at y 132, Building at -37, any other type at -211.
		int yPosition = cardData.type == (int)CardType.Soldier ? 15 + 117 :
						cardData.type == (int)CardType.Building ? 15 - 52 : 15 - 226;
		(transform).localPosition = new Vector3 (xPosition, yPosition,0);
		name = cardData.type + "_" + index;
	}

	public CardData UpData(CardInfo info){
		AlbumCardInfo = info;
		// Every overlay is hidden first so that a reused slot keeps nothing from its previous
		// card.
		NGUITools.SetActiveSelf (UnlockDescribe.gameObject, false);
		NGUITools.SetActiveSelf (BtnCombine.gameObject, false);
		NGUITools.SetActiveSelf (BtnUnlock.gameObject, false);
		light_enable.gameObject.SetActive (false);
		if (LabelNew != null) {
			NGUITools.SetActiveSelf (LabelNew.gameObject, info.IsNew);
		}
		CardProxy cardProxy = GlobalFunctions.GetProxy <CardProxy>();
		// configId 0 means there is no concrete card yet, so the group's first config is used
		// instead; groupId 37 gives 3701.
		int configId = info.configId == 0?info.groupId * 100+1:info.configId;
		CardData data = cardProxy.GetData (configId);

		if (data.quality == 5 || data.quality == 4) {
			Decorate.spriteName= (data.quality == 5)?"selcard_icon_gold01":"selcard_icon_blue01";
			Decorate.gameObject.SetActive(true);
		}else{
			Decorate.gameObject.SetActive(false);
		}

		if (info.configId != 0) {
			SpriteQuality.spriteName = EnumHandler.GetDescription(typeof(CardQuality),data.quality.ToString());
			string desc = EnumHandler.GetExDescription(typeof(CardType),data.type.ToString());
			GlobalFunctions.SetSprite(SpriteCard,desc,data.cardIcon);
			SpriteCard.gameObject.SetActive(true);
			Content.gameObject.SetActive(true);
			if(info.StateType == (int)CardStateType.Own){
				SpriteQuality.color = Color.white;
				SpriteCard.color = Color.white;
				LabelName.text = data.cardName;
				CardStar.setStar(info.cardstar>5?5:info.cardstar);
			}
			else if(info.StateType == (int)CardStateType.Unlock){
				BtnCombine.gameObject.SetActive(true);
				SpriteCard.color = Color.black;
				SpriteQuality.color = new Color(0.628f,0.628f,0.628f);
				if(cardProxy.CheckCardCombine(info.groupId))
				{
                    light_enable.gameObject.SetActive(true);
				}
			}
		}else{
			if (data.quality == 5 || data.quality == 4) {
				// The unlock button shows for unlockType 2, or for unlockType 1 at quality 4.
				// Otherwise the unlock text is shown when UnlockProxy has an entry.
				if(data.unlockType == 2 || (data.unlockType == 1 && data.quality == 4)){
					BtnUnlock.gameObject.SetActive(true);
				}else{
					BtnUnlock.gameObject.SetActive(false);
					UnlockProxy unlockProxy = GlobalFunctions.GetProxy <UnlockProxy>();
					UnlockData unlockData = unlockProxy.GetUnlockData(data.groupId);
					if(unlockData!=null){
						UnlockDescribe.text = unlockData.desc;
						NGUITools.SetActive(UnlockDescribe.gameObject, true);
					}
				}
			}

			SpriteQuality.spriteName = EnumHandler.GetDescription(typeof(CardQuality),data.quality.ToString())+"_b";
			SpriteQuality.color = new Color(0.628f,0.628f,0.628f);
			if (data.quality == 4) {
				string desc = EnumHandler.GetExDescription(typeof(CardType),data.type.ToString());
				GlobalFunctions.SetSprite(SpriteCard,desc,data.cardIcon);
				SpriteCard.color = Color.black;
				Content.gameObject.SetActive(true);
			}
			else {
				Content.gameObject.SetActive(false);
			}
			
		}
		return data;

	}
	
	void OnClick(){
		GlobalFunctions.OpenPanel (WindowID.WindowID_CardOperatePanel, AlbumCardInfo);
	}

}
