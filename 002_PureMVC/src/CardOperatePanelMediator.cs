/*
 * Connects the card-management window to the rest of the game. It passes card notifications to the
 * panel and turns carry and uncarry actions into server messages. Carrying and uncarrying both
 * update the panel first when it exists. They then encode the card's configId as an int followed
 * by a short flag, 1 to carry and 0 to uncarry, and send it as message "2005". The three equip
 * slots resolve the role's equipped card from the slot object's name: a click opens its detail
 * panel and a long enough vertical drag uncarries it. AddEvents and RemoveEvents subscribe and
 * unsubscribe the same set of handlers.
 */
using UnityEngine;
using System;
using PureMVC.Interfaces;
public class CardOperatePanelMediator : UIMediator {

    public CardOperatePanelMediator()
        : base(WindowID.WindowID_CardOperatePanel)
    {
        // REFRESHCARD and CARD_LEVELUP share one handler, so a level-up only redraws the affected
        // card view.
        RegNotifacationAndHandler("CARRY_CARD", ReqCarryCard);
        RegNotifacationAndHandler("UNCARRY_CARD", ReqUnCarryCard);
        RegNotifacationAndHandler("REFRESHCARD", RefreshCard);
        RegNotifacationAndHandler("CARD_LEVELUP", RefreshCard);
        RegNotifacationAndHandler("REFRESH_CARDLIST", RefreshCardList);
    }

    private void RefreshCardList(INotification obj)
    {
        // Skips the reset when the window is not loaded or its GameObject is inactive, so a hidden
        // panel is not rebuilt.
        if(panel == null || !panel.gameObject.activeSelf)
        {
            return;
        }
        panel.ResetWindow();
    }
    private void RefreshCard(INotification obj)
    {
        // The body must be an object array whose second element is the CardInfo; the first element
        // is not read. The casts run before the panel check, so a body of another shape throws
        // even when the panel is closed.
        object[] inNtf = (object[])obj.Body;
        CardInfo info = (CardInfo)inNtf[1];
        if (panel == null || !panel.gameObject.activeSelf)
        {
            return;
        }
        // The card's position in panel.cards is used as the child index in GridContent, so the
        // grid's child order must match the list order. For example, a card at index 3 refreshes
        // the CardView on the fourth child, and a card not in the list (-1) changes nothing.
        int idx = panel.cards.IndexOf(info);
        if (idx != -1)
        {
            panel.GridContent.transform.GetChild(idx).GetComponent<CardView>().SetData(info);
        }
    }

    private void ReqCarryCard(INotification noti)
    {
        // Carrying plays its sound and updates the panel before the server request is encoded.
        CardInfo info = noti.Body as CardInfo;
		SoundManager.GetInstance().PlaySound(SoundType.FAPAI3,false);
        if (panel != null)
        {
            panel.CarryCard(info);
        }
        UnitySocket.ByteArray ba = new UnitySocket.ByteArray();
        Debug.Log("carry id:" + info.configId);

        // Payload layout is the card's configId as an int, then a short flag where 1 means carry.
        UnitySocket.EnCodeMsg.EncodeInt(ba, info.configId);
        UnitySocket.EnCodeMsg.EncodeShort(ba, 1);
        GlobalFunctions.SendByteArrayMsg("2005", ba);
    }

    private void ReqUnCarryCard(INotification noti)
    {
        CardInfo info = noti.Body as CardInfo;
        // Uncarrying goes through UnCarryCard, which ignores a null card.
        UnCarryCard(info);
    }

    protected override void AddEvents()
    {
        // Dereferences this.panel, so the window must already exist when AddEvents runs.
        UIEventListener.Get(this.panel.MountBtn.gameObject).onClick += BtnHandler;
        UIEventListener.Get(this.panel.SkillBtn.gameObject).onClick += BtnHandler;
        UIEventListener.Get(this.panel.PetBtn.gameObject).onClick += BtnHandler;
        UIEventListener.Get(this.panel.BtnLottery.gameObject).onClick += BtnHandler;
        UIEventListener.Get(this.panel.BtnAlbum.gameObject).onClick += BtnHandler;
        // Each slot's content object gets both a drag handler (uncarry) and a click handler (show
        // details).
        UIEventListener.Get(this.panel.MountBtn.content.gameObject).onDrag += CardDragHandler;
        UIEventListener.Get(this.panel.SkillBtn.content.gameObject).onDrag += CardDragHandler;
        UIEventListener.Get(this.panel.PetBtn.content.gameObject).onDrag += CardDragHandler;
        UIEventListener.Get(this.panel.MountBtn.content.gameObject).onClick += EquipCardClickHandler;
        UIEventListener.Get(this.panel.SkillBtn.content.gameObject).onClick += EquipCardClickHandler;
        UIEventListener.Get(this.panel.PetBtn.content.gameObject).onClick += EquipCardClickHandler;
    }

    private void EquipCardClickHandler(GameObject go)
    {
        RoleData data = GlobalFunctions.GetRoleData();
        int cardId = 0;
        // The clicked object's name picks which equipped-card id on RoleData to use; any other
        // name leaves cardId at 0.
        switch (go.name)
        {
            case "contentMount":
                cardId = data.mountCardId;
                break;
            case "contentSkill":
                cardId = data.skillCardId;
                break;
            case "contentPet":
                cardId = data.petCardId;
                break;
        }

        CardInfo card = GlobalFunctions.GetProxy<CardProxy>().GetCardInfoById(cardId);



        GlobalFunctions.OpenPanel(WindowID.WindowID_CardDetailPanel, card, false);
    }

    void CardDragHandler(GameObject go, Vector2 delta)
    {
        RoleData data = GlobalFunctions.GetRoleData();
        int cardId = 0;
        // totalDelta is the movement accumulated since the touch began, so only a drag whose total
        // vertical movement exceeds 50 uncarries the slot's card.
        if (UICamera.currentTouch.totalDelta.y > 50)
        {
            switch (go.name)
            {
                case "contentMount":
                    cardId = data.mountCardId;
                    break;
                case "contentSkill":
                    cardId = data.skillCardId;
                    break;
                case "contentPet":
                    cardId = data.petCardId;
                    break;
            }
            CardInfo card = GlobalFunctions.GetProxy<CardProxy>().GetCardInfoById(cardId);
            UnCarryCard(card);
            Debug.Log("uncarry id:" + cardId);
        }
    }

    private void UnCarryCard(CardInfo info)
    {
        // A null card is ignored, so no sound plays, the panel is not touched and nothing is sent.
        if (info == null)
        {
            return;
        }
        SoundManager.GetInstance().PlaySound(SoundType.FAPAIB, false);
        if (panel != null)
        {
            panel.UnCarryCard(info);
        }
        UnitySocket.ByteArray ba = new UnitySocket.ByteArray();

        UnitySocket.EnCodeMsg.EncodeInt(ba, info.configId);
        // Same "2005" layout as carrying, with flag 0 meaning uncarry.
        UnitySocket.EnCodeMsg.EncodeShort(ba, 0);

        GlobalFunctions.SendByteArrayMsg("2005", ba);
    }

    void BtnHandler(GameObject go)
    {
        // The three type buttons filter the card list in place, while Lottery and Album open
        // separate windows with no data.
        switch (go.name)
        {
            case "MountBtn":
                panel.FilterByType(CardType.Mount);
                break;
            case "SkillBtn":
                panel.FilterByType(CardType.Skill);
                break;
            case "PetBtn":
                panel.FilterByType(CardType.Pet);
                break;
            case "BtnLottery":
                GlobalFunctions.OpenPanel(WindowID.WindowID_LotteryCardPanel, null, false);
                break;
            case "BtnAlbum":
                GlobalFunctions.OpenPanel(WindowID.WindowID_AlbumCardPanel, null, false);
                break;
        }
    }
    protected override void RemoveEvents()
    {
        UIEventListener.Get(this.panel.MountBtn.gameObject).onClick -= BtnHandler;
        UIEventListener.Get(this.panel.SkillBtn.gameObject).onClick -= BtnHandler;
        UIEventListener.Get(this.panel.PetBtn.gameObject).onClick -= BtnHandler;
        UIEventListener.Get(this.panel.BtnLottery.gameObject).onClick -= BtnHandler;
        UIEventListener.Get(this.panel.BtnAlbum.gameObject).onClick -= BtnHandler;
        UIEventListener.Get(this.panel.MountBtn.content.gameObject).onDrag -= CardDragHandler;
        UIEventListener.Get(this.panel.SkillBtn.content.gameObject).onDrag -= CardDragHandler;
        UIEventListener.Get(this.panel.PetBtn.content.gameObject).onDrag -= CardDragHandler;
        UIEventListener.Get(this.panel.MountBtn.content.gameObject).onClick -= EquipCardClickHandler;
        UIEventListener.Get(this.panel.SkillBtn.content.gameObject).onClick -= EquipCardClickHandler;
        UIEventListener.Get(this.panel.PetBtn.content.gameObject).onClick -= EquipCardClickHandler;
    }

    /// <summary>
    /// Null when no window is loaded or m_Window is not a CardOperatePanel, which is what the
    /// handlers' null checks rely on.
    /// </summary>
    public CardOperatePanel panel
    {
        get
        {
            return m_Window as CardOperatePanel;
        }
    }
}
