/*
 * Shows one card slot in a card list and routes its input. The owner calls SetData first: it
 * stores the CardInfo, resets the drag latch and selection flag, and looks up a config by
 * configId, or by groupId*100+1 when configId is 0. From that config it picks one of three looks:
 * a not-owned slot with an unlock button or unlock text, an unlocked card, or a locked card with a
 * combine button. A downward drag on a selectable card sends CARRY_CARD once per press, and a
 * click on an unlocked, uncarried card opens its detail panel. Both buttons share BtnHandler,
 * which tells them apart by the clicked object's name.
 */
using UnitySocket;
using UnityEngine;

public class CardView : MonoBehaviour
{

	public CardDisplay Card;
	public UIButton BtnUnlock;
    public UIButton BtnCombine;
    public Transform SelectedSprite;
    public UILabel UnlockDescribe;
    public Transform light_enable;

	/// <summary>
	/// Slot position set by the owner; it is encoded as a short in the unlock message and passed to
	/// the unlock panel.
	/// </summary>
	[HideInInspector]
	public int sortIndex;
    /// <summary>
    /// Latches after one CARRY_CARD notification, so a single drag sends it only once; OnPress and
    /// SetData clear it.
    /// </summary>
    private bool doChange = false;

    [HideInInspector]
    public CardInfo cardinfo;

    void OnDrag(Vector2 delta)
	{
        if (doChange || !CanSelected)
		{
			return;
		}
        
        // Fires only for a mostly vertical drag with negative y. For example, delta (2,-10)
        // passes, while (10,-2) and (0,5) do not.
        if (UnityEngine.Mathf.Abs(delta.y) > UnityEngine.Mathf.Abs(delta.x) && delta.y < 0)
		{
			doChange = true;
			GlobalFunctions.SendNotification("CARRY_CARD",cardinfo);
		}
		
	}
    
	/// <summary>
	/// Runs on both press and release, so every new touch starts with the latch cleared.
	/// </summary>
	void OnPress(bool isPressed)
	{
		doChange = false;
	}
	
	void OnClick()
    {
            // configId 0 is the case SetData shows as not owned, so such slots never open the
            // detail panel.
            if (cardinfo.configId != 0 && cardinfo.Carried == 0 && cardinfo.StateType == (int)CardStateType.Unlocked)
            {
                GlobalFunctions.OpenPanel(WindowID.WindowID_CardDetailPanel, cardinfo, false);
            }
	}
	
	void Start()
	{
		EventDelegate.Add(BtnUnlock.onClick,new EventDelegate.Callback(BtnHandler));
        EventDelegate.Add(BtnCombine.onClick, new EventDelegate.Callback(BtnHandler));
	}

	void BtnHandler()
	{
        // Buttons are matched by GameObject name, so renaming BtnUnlock or BtnCombine in the scene
        // stops their case from matching.
        switch(UIButton.current.name)
        {
            case "BtnUnlock":
            CardProxy cardProxy = GlobalFunctions.GetProxy<CardProxy>();
            // Unlock always reads the group's first config whatever configId holds, e.g. groupId
            // 12 gives id 1201.
            CardData cardData = cardProxy.GetData(cardinfo.groupId*100+1);
            if (cardData.unlockType == (int)CardUnlockType.MoneyToUnlock)
            {
                var diamond = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPublicValueById((int)PublicTConfigEnum.CARD_UNLOCK_DIAMOND);
                    // Paying opens a confirm popup; its callback sends message 2009 with the slot
                    // index as a short, then the config id as an int.
                    ExpensePanelData data = ExpensePanelData.Create((int)ResEnum.RES_DIAMOND, (int)diamond, string.Format("是否消耗{0}钻石解锁这张卡牌", diamond),
                        delegate
                        {
                            ByteArray bytes = new ByteArray();
                            EnCodeMsg.EncodeShort(bytes, (short)sortIndex);
                            EnCodeMsg.EncodeInt(bytes, cardData.id);
                            GlobalFunctions.SendByteArrayMsg("2009", bytes);
                        },null,"解锁");
                    GlobalFunctions.OpenPanel(WindowID.WindowID_ExpensePopPanel,data,false);
                }
            else if (cardData.unlockType == (int)CardUnlockType.ConditionToUnlock)
            {
                // The unlock panel receives an int array holding the config id, then the slot
                // index.
                GlobalFunctions.OpenPanel(WindowID.WindowID_UnlockCard, new int[] { cardData.id ,sortIndex} ,false);
            }
            break;
            case "BtnUpgrade":
                GlobalFunctions.OpenPanel(WindowID.WindowID_CardDetailPanel, cardinfo, false);
                break;
            case "BtnCombine":
                GlobalFunctions.OpenPanel(WindowID.WindowID_CardCombinePanel,cardinfo.groupId,false);
                break;
        }
	}

	/// <summary>
	/// Marks the card as chosen: shows the highlight, hides both buttons and blocks dragging until
	/// the next SetData.
	/// </summary>
	public void SelectedCard() {
        CanSelected = false;
        SelectedSprite.gameObject.SetActive(true);
        BtnUnlock.gameObject.SetActive(false);
        BtnCombine.gameObject.SetActive(false);
    }
    /// <summary>
    /// True only for an unlocked card whose Carried is not 1; SetData and SelectedCard clear it,
    /// and OnDrag ignores input while it is false.
    /// </summary>
    private bool CanSelected { get; set; }
    public void SetData(CardInfo info)
	{
        // Renames the GameObject to the group id.
        name = info.groupId.ToString();
		cardinfo = info;
		doChange = false;
        CanSelected = false;
        
        // Every optional element is hidden first, so a reused view keeps nothing from earlier
        // data.
        light_enable.gameObject.SetActive(false);
        NGUITools.SetActiveSelf(UnlockDescribe.gameObject, false);
        NGUITools.SetActiveSelf(BtnCombine.gameObject, false);
        NGUITools.SetActiveSelf(BtnUnlock.gameObject, false);

        int configId = 0;
        // With configId 0 the lookup falls back to the group's first config, e.g. groupId 7 gives
        // 701.
        if (info.configId == 0)
        {
            configId = info.groupId*100+1;
        }
        else
        {
            configId = info.configId;
        }
        CardProxy cardProxy = GlobalFunctions.GetProxy<CardProxy>();
        CardData cardData = cardProxy.GetData(configId);
        Card.SetDecorate(cardData.quality);
        if (info.configId == 0)
        {
            // Only gold or purple cards get an unlock control. Purple shows the button for money
            // or condition unlocks, while gold shows it only for money; every other combination
            // shows the UnlockProxy description instead.
            if (cardData.quality == (int)CardQuality.GOLD || cardData.quality == (int)CardQuality.PURPLE)
            {
                if (cardData.unlockType == (int)CardUnlockType.MoneyToUnlock || (cardData.unlockType == (int)CardUnlockType.ConditionToUnlock && cardData.quality == (int)CardQuality.PURPLE))
                {
                    BtnUnlock.gameObject.SetActive(true);
                }
                else
                {
                    UnlockProxy cardUnlockProxy = GlobalFunctions.GetProxy<UnlockProxy>();
                    UnlockData unlockData = cardUnlockProxy.GetUnlockData(cardData.groupId);
                    if (unlockData != null)
                    {
                        UnlockDescribe.text = unlockData.desc;
                    }
                    NGUITools.SetActive(UnlockDescribe.gameObject, true);
                }
            }
            Card.SetBorderQuality((int)cardData.type, cardData.quality, true);
            Card.Content.gameObject.SetActive(false);
            // Only a purple card reveals its icon, tinted black as a silhouette; other qualities
            // hide the texture.
            if (cardData.quality == (int)CardQuality.PURPLE)
            {
                string atlasName = EnumHandler.GetExDescription(typeof(CardType), cardData.type.ToString());
                GlobalFunctions.SetSprite(Card.CardTexture, atlasName, cardData.cardIcon);
                Card.CardTexture.color = UnityEngine.Color.black;
                Card.CardTexture.gameObject.SetActive(true);
            }
            else
            {
                Card.CardTexture.gameObject.SetActive(false);
            }
            // A grey border tint marks the not-owned look, the same value the Locked branch uses.
            Card.BorderQuality.color = new Color(0.628f, 0.628f, 0.628f);
            SelectedSprite.gameObject.SetActive(false);
        }
        else
        {
            Card.SetContentData(cardData, info.cardstar);
            // StateType values other than Unlocked and Locked only set the content and show the
            // texture.
            if (info.StateType == (int)CardStateType.Unlocked)
                {
                    // Carried 1 shows the card as selected and not draggable.
                    CanSelected = info.Carried != 1;
                    Card.SetBorderQuality((int)cardData.type, cardData.quality, false);
                    Card.CardTexture.color = UnityEngine.Color.white;
                    Card.IsNew = info.IsNew;
                    SelectedSprite.gameObject.SetActive(info.Carried == 1);
                    Card.Content.gameObject.SetActive(true);
                    Card.BorderQuality.color = UnityEngine.Color.white;
                }
                else if (info.StateType == (int)CardStateType.Locked)
                {
                    Card.SetBorderQuality((int)cardData.type, cardData.quality, true);
                    Card.CardTexture.color = UnityEngine.Color.black;
                    Card.BorderQuality.color = new Color(0.628f, 0.628f, 0.628f);
                    Card.Content.gameObject.SetActive(false);
                    SelectedSprite.gameObject.SetActive(false);
                    NGUITools.SetActiveSelf(BtnCombine.gameObject, true);
                    // The glow appears when CheckCardCombine reports true for this group.
                    if (cardProxy.CheckCardCombine(info.groupId))
                    {
                        light_enable.gameObject.SetActive(true);
                    }
                }
                Card.CardTexture.gameObject.SetActive(true);
        }
	}

}
