/*
 * Shows one card with its progress toward 5 stars and an upgrade button. SetData records the card
 * and its sort index, and for qualities other than 4 and 5 it adds up the gold cost; it then sets
 * up the card view. The button handler reads that stored state later. For quality 4 and 5 it opens
 * the upgrade panel; otherwise it sends message 2013, after a gold check.
 */
using UnityEngine;

public class CombineCard : MonoBehaviour {
	public CardDisplay Card;
	public UIButton BtnUpMax;
	public Transform sprGet;
	public Transform lockmask;
	public UILabel LabelLock;
	public UILabel LabelCost;
	public Transform CoinUp;
	public Transform ExpUp;
	private int consume = 0;
	CardInfo cardInfo{ get;set;}
	short sortIndex{get;set;}
	public bool beReady{
		get{ return cardInfo.cardstar >= 5 && cardInfo.StateType == (int)CardStateType.Own; }
	}

	// Use this for initialization
	void Start () {
		EventDelegate.Add(BtnUpMax.onClick, BtnHandler);
	}

	void BtnHandler(){
		CardProxy cardProxy = GlobalFunctions.GetProxy<CardProxy>();
		CardData data = cardProxy.GetData(cardInfo.configId);

		if (data.quality == 4 || data.quality == 5) {
			GlobalFunctions.OpenPanel(WindowID.WindowID_CardUpgradePanel,cardInfo);
		}
		else {
			CardLevelUpInfo cardUpInfo = new CardLevelUpInfo();
			cardUpInfo.id = cardInfo.configId;
			cardUpInfo.index = sortIndex;
			cardUpInfo.type = 2;
			// Gold shortfall against the cost worked out in SetData. With consume 1200 and 1000
			// gold it is 200, so a shortage tip is shown whose callback sends the same request.
			int lackNum = consume - GlobalFunctions.GetRoleData().gold;
			if (lackNum > 0) {
					GlobalFunctions.PopResUnenoughTip(1, lackNum, () => {GlobalFunctions.SendMsg("2013", cardUpInfo);}, true);
					return;
			}
			GlobalFunctions.SendMsg("2013", cardUpInfo);
		}

	}

	public void SetData(CardInfo info,short index){
		// consume accumulates below, so it is reset on each call.
		consume = 0;
		sortIndex = index;
		cardInfo = info;
		sprGet.gameObject.SetActive (false);
		if (info.StateType == (int)CardStateType.Own) {
			Card.CardStar.gameObject.SetActive(true);
			if (info.cardstar >= 5) {
				lockmask.gameObject.SetActive(false);
				BtnUpMax.gameObject.SetActive(false);
				sprGet.gameObject.SetActive (true);
			} else {
				lockmask.gameObject.SetActive(true);
				BtnUpMax.gameObject.SetActive(true);
				CardProxy cardProxy = GlobalFunctions.GetProxy <CardProxy>();
				CardData data = cardProxy.GetData (info.configId);
				LabelLock.text = Localization.Get("需要5星");
                if (data.quality == 4 || data.quality == 5)
                {
                    CoinUp.gameObject.SetActive(false);
                    ExpUp.gameObject.SetActive(true);
                }
                else
                {
                    CoinUp.gameObject.SetActive(true);
                    ExpUp.gameObject.SetActive(false);
                    // Adds the gold for every step from the current star through 5, keyed
                    // quality*10+star; quality 2 at 3 stars adds keys 23, 24 and 25.
                    for (int i = info.cardstar; i <= 5; ++i)
                    {
                        consume += cardProxy.GetRisingData(data.quality * 10 + i).GoldNeed;

                    }
                    LabelCost.text = consume.ToString();
                }
			}
			Card.SetTotalData((CardResult)info);
		}
		else {
			CardProxy cardProxy = GlobalFunctions.GetProxy <CardProxy>();
			// A card that is not owned is drawn from the group's first config with one star, and
			// its stars are then hidden.
			CardData data = cardProxy.GetData (info.groupId * 100+1);
			Card.SetBorderQuality(data.type,data.quality);
			Card.SetDecorate(data.quality);
			Card.SetContentData(data,1);
			 
			BtnUpMax.gameObject.SetActive(false);
			lockmask.gameObject.SetActive(true);
			LabelLock.text = Localization.Get("缺失卡牌");
			Card.CardStar.gameObject.SetActive(false);
		}
	}

}
