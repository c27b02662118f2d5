/*
 * Drives the card-upgrade window. The Upgrade button sends message "2013" with the target card's
 * configId and the ids of the cards to consume, joined by commas, and then empties that list. A
 * CARD_EAT notification plays a sound and advances the panel's progress display. Cancel asks the
 * panel to take a card off.
 */
using UnityEngine;
using System.Collections.Generic;
using PureMVC.Interfaces;

public class CardUpgradePanelMediator : UIMediator
{
    public CardUpgradePanelMediator()
        : base(WindowID.WindowID_CardUpgradePanel)
    {
        RegNotifacationAndHandler("CARD_EAT", EatOk);
    }

    void EatOk(INotification obj)
    {
        if (panel == null)
        {
            return;
        }
		SoundManager.GetInstance().PlaySound(SoundType.CARDUPPAR,false);
        panel.UpdateProgress(true);
    }

    protected override void AddEvents()
    {
        EventDelegate.Add(panel.BtnCancel.onClick, BtnHandler);
        EventDelegate.Add(panel.BtnUpgrade.onClick, BtnHandler);
    }

    protected override void RemoveEvents()
    {
        EventDelegate.Remove(panel.BtnCancel.onClick, BtnHandler);
        EventDelegate.Remove(panel.BtnUpgrade.onClick, BtnHandler);
    }

    void BtnHandler()
    {
        // Both buttons share this handler, and the button that fired is told apart by
        // UIButton.current's name.
        switch (UIButton.current.name)
        {
            case "BtnCancel":
                panel.TakeOffCard();
                break;
            case "BtnUpgrade":
                CardEatLevelUpInfo data = new CardEatLevelUpInfo();
                // The window must have been opened with a CardInfo as its data; any other type
                // makes the cast null and the configId access fail.
                data.id = (panel.WindowData as CardInfo).configId;
                string str = string.Empty;
                // Joins the ids with commas and no trailing separator. For example, [5, 8, 12]
                // gives "5,8,12", and an empty list gives an empty string.
                for (int i = 0; i < panel.eatCards.Count; i++)
                {
                    if (i < panel.eatCards.Count - 1)
                    {
                        str += panel.eatCards[i] + ",";
                    }
                    else
                    {
                        str += panel.eatCards[i].ToString();
                    }
                }
                data.eatCardStr = str;
                GlobalFunctions.SendMsg("2013", data);
				// Cleared after sending so the next upgrade starts with no cards selected.
				panel.eatCards.Clear();
                // Records an event tagged with the upgraded card's id.
                DCEvent.onEvent("卡牌升级",data.id.ToString());
                break;
        }
    }

    CardUpgradePanel panel
    {
        get
        {
            return m_Window as CardUpgradePanel;
        }
    }
}
