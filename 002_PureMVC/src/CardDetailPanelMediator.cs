/// <summary>
/// Handles the card detail window. The upgrade button sends quality 4 or 5 cards to a separate
/// upgrade panel; for other cards it checks the gold price on the panel and sends the upgrade
/// request, either directly or through the resource-shortage prompt. The equip button toggles
/// carrying via notifications and hides the window, and close or a mask click also hides it. A
/// level-up notification stores the new card as window data, refreshes the panel and plays a sound.
/// </summary>
public class CardDetailPanelMediator : UIMediator
{
    public CardDetailPanelMediator()
        : base(WindowID.WindowID_CardDetailPanel)
    {
        RegNotifacationAndHandler("CARD_LEVELUP", CardLevelUp);
    }

    /// <summary>
    /// Reads only WindowData, which is why BtnHandler can call it directly with null.
    /// </summary>
    void ExchangeOk(PureMVC.Interfaces.INotification obj)
    {
        if (panel == null) return;
        CardInfo card = panel.WindowData as CardInfo;
        CardLevelUpInfo info;
        info = new CardLevelUpInfo();
        info.id = card.configId;
        info.index = 0;
        info.type = 1;
        GlobalFunctions.SendMsg("2013", info);
        DCEvent.onEvent("卡牌升级", card.configId.ToString());
    }

    private void CardLevelUp(PureMVC.Interfaces.INotification obj)
    {
        // Unpacked before the panel check, so the body must always be an object[] with a CardInfo
        // at index 1.
        object[] infos = (object[])obj.Body;
        CardInfo card = (CardInfo)infos[1];
        if (panel != null)
        {
            // Replacing WindowData means later upgrade or equip clicks act on the leveled card.
            panel.WindowData = card;
            panel.RefreshWindowData();
            SoundManager.GetInstance().PlaySound(SoundType.CARDUPLEVEL, false);
        }
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.BtnClose.onClick, BtnHandler);
        EventDelegate.Add(panel.BtnUpgrade.onClick, BtnHandler);
        EventDelegate.Add(panel.BtnEquip.onClick, BtnHandler);
        UIEventListener.Get(panel.mask.gameObject).onClick += ClickHandler;
    }

    void ClickHandler(UnityEngine.GameObject go)
    {
        UIController.GetInstance().HideWindow(panel.GetID);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.BtnClose.onClick, BtnHandler);
        EventDelegate.Remove(panel.BtnUpgrade.onClick, BtnHandler);
        EventDelegate.Remove(panel.BtnEquip.onClick, BtnHandler);
        UIEventListener.Get(panel.mask.gameObject).onClick -= ClickHandler;
    }

    void BtnHandler()
    {
        CardInfo card = null;
        switch (UIButton.current.name)
        {
            case "BtnUpgrade":
                card = panel.WindowData as CardInfo;
                CardProxy cp = GlobalFunctions.GetProxy<CardProxy>();
                CardData data = cp.GetData(card.configId);
                if (data.quality == 4 || data.quality == 5)
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_CardUpgradePanel, card);
                }
                else
                {
                    // The price is parsed from the label text, so the label must hold a plain
                    // integer. For example, 1200 with 1000 gold gives t = 200 and opens the
                    // prompt.
                    int t = int.Parse(panel.LabelPrice.text) - GlobalFunctions.GetRoleData().gold;
                    if (t > 0)
                    {
                        GlobalFunctions.PopResUnenoughTip(1, t, delegate { ExchangeOk(null); });
                        // Returning here skips the direct ExchangeOk call, so the request goes out
                        // only through the prompt's callback.
                        return;
                    }
                    ExchangeOk(null);
                }
                break;
            case "BtnEquip":
                card = panel.WindowData as CardInfo;
                // A Carried value of 1 sends UNCARRY_CARD; any other value sends CARRY_CARD.
                if (card.Carried == 1)
                {
                    SendNotification("UNCARRY_CARD", card);
                }
                else
                {
                    SendNotification("CARRY_CARD", card);
                }
                UIController.GetInstance().HideWindow(panel.GetID);
                break;
            case "BtnClose":
                UIController.GetInstance().HideWindow(panel.GetID);
                break;
        }
    }

    CardDetailPanel panel { get { return m_Window as CardDetailPanel; } }
}
