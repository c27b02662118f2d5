/*
 * Draws a card's border, decoration, art, name, description and stars from CardProxy config. One
 * overload shows a concrete CardResult with its own star count and new flag. The other shows a
 * bare config id with the config's default stars. Both run the same three setters, which
 * CombineCard also calls directly to draw partial cards.
 */
using UnityEngine;

public class CardDisplay : MonoBehaviour
{

		public UISprite BorderQuality;
		public UILabel Label_Name;
		public UILabel Label_Description;
		public UISprite CardTexture;
		public StarComponent CardStar;
		public Transform Content;
		public UISprite Decorate;
		public UILabel LabelNew;
		[HideInInspector]
		public CardResult
				cardResult;

		/// <summary>
		/// Reads the CardResult stored by the CardResult overload of SetTotalData; the configId
		/// overload does not update it.
		/// </summary>
		public int GetCardId {
				get {
						return cardResult.configId;
				}
		}

		public void SetTotalData (CardResult data, bool starTween = false)
		{
				cardResult = data;
				CardProxy proxy = GlobalFunctions.GetProxy<CardProxy> ();
				CardData cardData = proxy.GetData (data.configId);
				// A missing config logs and returns, leaving the previous visuals in place and
				// skipping the new flag.
				if (cardData == null) {
						Debug.LogError ("卡牌数据不存在:" + data.configId);
						return;
				}
				SetBorderQuality (cardData.type, cardData.quality);
				SetDecorate (cardData.quality);
				SetContentData (cardData, data.cardstar);
				if (starTween) {
						PlayLastStarEffect ();
				}
				IsNew = data.IsNew;
		}

		public void PlayLastStarEffect ()
		{
				// The level-up flag is cleared after the first play so that repeated calls do not
				// replay it. No effect plays past 5 stars.
				if (cardResult.IsLevelUp) {
						if (cardResult.cardstar <= 5) {
								CardStar.PlayLastStarEffect ();
						}
						cardResult.IsLevelUp = false;
				}
		}

		public void SetTotalData (int configId)
		{
				if (configId == 0) {
						return;
				}
				CardProxy proxy = GlobalFunctions.GetProxy<CardProxy> ();
				CardData cardData = proxy.GetData (configId);
				if (cardData == null) {
						return;
				}
				SetBorderQuality (cardData.type, cardData.quality);
				SetDecorate (cardData.quality);
				SetContentData (cardData, cardData.star);
		}

		public virtual void SetContentData (CardData data, int stars)
		{
				Content.gameObject.SetActive (true);
				Label_Name.text = data.cardName;
				if (Label_Description != null) {
						Label_Description.text = data.info;
				}
				string desc = EnumHandler.GetExDescription (typeof(CardType), data.type.ToString ());
				GlobalFunctions.SetSprite (CardTexture, desc, data.cardIcon);
				// Stars are capped at 5 for display, so 7 shows as 5.
				CardStar.setStar (stars > 5 ? 5 : stars);
		}

		public void SetDecorate (int quality)
		{
				if (Decorate == null)
						return;
				if (quality == 5 || quality == 4) {
						Decorate.spriteName = (quality == 5) ? "selcard_icon_gold01" : "selcard_icon_blue01";
						Decorate.gameObject.SetActive (true);
				} else {
						Decorate.gameObject.SetActive (false);
				}
		}

		public void SetBorderQuality (int type, int quality, bool isBack = false)
		{
				string quaityType = EnumHandler.GetDescription (typeof(CardQuality), quality.ToString ());
				quaityType = isBack ? quaityType + "_b" : quaityType;
				BorderQuality.spriteName = quaityType;
		}
	
		public bool IsNew {
				set {
						if (LabelNew != null) {
								NGUITools.SetActiveSelf (LabelNew.gameObject, value);
						}
				}
		}
}
