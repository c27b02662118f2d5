/*
 * Drives the card collection screen: a scrolling grid of CardView cells filtered by card type,
 * plus three slot buttons for the mount, skill and pet card that the role carries.
 * RefreshWindowData restores the slots from RoleData, then either filters to a type or scrolls to
 * a given card. FilterByType and ResetWindow both sort the list and reuse or add grid cells.
 * CarryCard and UnCarryCard update CardProxy and RoleData, then animate temporary card copies
 * between grid cells and slots through MoveCard. MoveCard's counter blocks FilterByType until
 * every running animation has finished.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class CardOperatePanel : BaseWindow {
    public Transform ChooseDress;
    public UIGrid GridContent;
    public DressCardView MountBtn;
    public DressCardView SkillBtn;
    public DressCardView PetBtn;
    public UIButton BtnLottery;
    public UIButton BtnAlbum;
    public UILabel LabelCards;
    public UIScrollView CenterView;

    public UISprite SpriteType_bg;
    public UISprite SpriteType;

    public UIPanel MovePanel;

    public CardView CardPrefab;

    /// <summary>
    /// Scroll view x position saved at the end of FilterByType; RefreshWindowData measures its
    /// scroll offset from this value.
    /// </summary>
    private float viewStartPosX;

    [HideInInspector]
    public List<CardInfo> cards;

    /// <summary>
    /// Per-type scroll start x values that FilterByType writes into its position vector.
    /// </summary>
    private float mountStartPosX;
    private float skillStartPosX;
    private float petStartPosX;

    /// <summary>
    /// isMoving stays true while movingCount, the number of running MoveCard animations, is above
    /// zero.
    /// </summary>
    private bool isMoving;
    private int movingCount;

    /// <summary>
    /// Type of the listed cards. UnCarryCard compares against it to decide whether a removed card
    /// flies back into the grid.
    /// </summary>
    private CardType CurType;

    public override void InitWindowOnAwake() {
        preWindowID = WindowID.WindowID_MainPanel;
        windowID = WindowID.WindowID_CardOperatePanel;
        base.InitWindowOnAwake();

        this.openinfo.windowType = UIWindowType.Normal;
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.topBarMode = UITopBarMode.Need;
        this.openinfo.backgroundType = UIWindowBackground.DrawCard_Bg;
    }

    void Start() {
        // The prefab stays hidden as a template; each clone is activated only after it has
        // received its data.
        CardPrefab.gameObject.SetActive(false);
    }

    protected override void BeforeHideOrDestroy(bool beDestroy = false) {
        // The shown type is reset. The card list is dropped only on destroy, so a window that is
        // merely hidden keeps it for ResetWindow.
        CurType = CardType.None;
        if (beDestroy)
            cards = null;
        base.BeforeHideOrDestroy(beDestroy);
    }

    public override void RefreshWindowData() {

        UIController.GetInstance().beforceToShowBack = true;
        RoleData data = GlobalFunctions.GetRoleData();

        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();

        // Each nonzero slot id is looked up and put back on its button. SetCarriedCard picks the
        // button by the card's type, so these three calls fill different slots.
        if (data.mountCardId != 0)
            SetCarriedCard(proxy.GetData(data.mountCardId));
        else
            MountBtn.Clear();

        if (data.skillCardId != 0)
            SetCarriedCard(proxy.GetData(data.skillCardId));
        else
            SkillBtn.Clear();

        if (data.petCardId != 0)
            SetCarriedCard(proxy.GetData(data.petCardId));
        else
            PetBtn.Clear();

        LabelCards.text = proxy.CardNum + "/" + proxy.TotalCardNum;

        // WindowData selects the entry mode. A CardType only filters; a CardInfo filters to that
        // card's type and scrolls to it. Any other value fails the cast.
        if (WindowData != null) {
            if (WindowData is CardType)
                FilterByType((CardType)WindowData);
            else {
                CardInfo info = (CardInfo)WindowData;
                // The type comes from the config at groupId * 100 + 1; for example, groupId 12
                // reads config 1201.
                int type = proxy.GetData(info.groupId * 100 + 1).type;

                FilterByType((CardType)type);

                // The first visible cell is clamped so the target sits third from the left where
                // possible. With 10 cards, index 1 gives 0, index 5 gives 3, and index 8 gives
                // Max(0, 5) = 5, which shows the last five cells.
                int index = cards.IndexOf((CardInfo)WindowData);
                if (index < 2)
                    index = 0;
                else if (index > cards.Count - 3)
                    index = Mathf.Max(0, cards.Count - 5);
                else
                    index -= 2;

                // Each cell of offset moves the panel left by cellWidth from the position
                // FilterByType saved; SpringPanel then eases the panel to that point.
                Vector3 vec = new Vector3(viewStartPosX - index * GridContent.cellWidth, CenterView.panel.cachedTransform.localPosition.y, 0);
                SpringPanel.Begin(CenterView.panel.cachedGameObject, vec, 20);
            }

            // Cleared so that a later refresh without new data takes the ResetWindow path.
            WindowData = null;
        } else {
            ResetWindow();
        }

        // Clears the KPZB tip flag once the screen has been refreshed.
        GlobalFunctions.GetProxy<RoleProxy>().SetTipState((int)RoleProxy.TipType.KPZB, false);
    }

    /// <summary>
    /// Redraws the current list without refiltering. It needs cards to be set and non-empty,
    /// because CurType is read from cards[0]. Existing grid children are reused in order, and new
    /// ones are added only beyond the current child count.
    /// </summary>
    public override void ResetWindow() {

        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();

        int count = GridContent.transform.childCount;

        SortCards(ref cards);

        int length = cards.Count;

        CurType = (CardType)proxy.GetData(cards[0].groupId * 100 + 1).type;

        // 调整位置
        for (int i = 0; i < length; i++) {
            GameObject go;
            if (i >= count)
                go = NGUITools.AddChild(GridContent.gameObject, CardPrefab.gameObject);
            else
                go = GridContent.transform.GetChild(i).gameObject;

            go.GetComponent<CardView>().SetData(cards[i]);
            go.GetComponent<CardView>().sortIndex = i;
            go.SetActive(true);
        }

        LabelCards.text = proxy.CardNum + "/" + proxy.TotalCardNum;
    }

    /// <summary>
    /// Stores the card id in the RoleData field for its type and shows the card on the matching
    /// slot button. A type other than these three changes nothing.
    /// </summary>
    public void SetCarriedCard(CardData data) {
        RoleData rdata = GlobalFunctions.GetRoleData();
        if (data.type == (int)CardType.Mount) {
            rdata.mountCardId = data.id;
            MountBtn.SetDress(data);
        } else if (data.type == (int)CardType.Skill) {
            rdata.skillCardId = data.id;
            SkillBtn.SetDress(data);
        } else if (data.type == (int)CardType.Pet) {
            rdata.petCardId = data.id;
            PetBtn.SetDress(data);
        }
    }

    /// <summary>
    /// Equips a card from the grid. If the slot for its type already holds a card, that card is
    /// marked uncarried and a copy flies from the slot back to its cell (scale 0.6 to 1),
    /// refreshing the cell when it lands. Meanwhile a copy of the new card flies from its cell to
    /// the slot (scale 1 to 0.6), and the slot is set only when that animation ends.
    /// </summary>
    public void CarryCard(CardInfo cardinfo) {
        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        CardData info = proxy.GetData(cardinfo.configId);

        int index = cards.IndexOf(cardinfo);

        // 选中
        GridContent.GetChild(index).GetComponent<CardView>().SelectedCard();
        // The proxy is updated before any animation starts, so the data is already current while
        // the copies fly.
        proxy.UpdateCardCarried(cardinfo, true);

        Vector3 endPos = Vector3.zero;
        RoleData rdata = GlobalFunctions.GetRoleData();
        if (info.type == (int)CardType.Mount) {
            // Targets are converted into this window's local space because MoveCard tweens the
            // local position, while it sets the start as a world position.
            endPos = transform.InverseTransformPoint(MountBtn.transform.position);
            if (rdata.mountCardId != 0) {
                CardInfo mountInfo = GlobalFunctions.GetProxy<CardProxy>().GetCardInfoById(rdata.mountCardId);
                proxy.UpdateCardCarried(mountInfo, false);
                // The previous card has the same type as the new one, so it is expected in the
                // current list, and its index names its grid cell.
                int mindex = cards.IndexOf(mountInfo);
                MoveCard(mountInfo, MountBtn.transform.position, transform.InverseTransformPoint(GridContent.GetChild(mindex).position), 0.6f, 1,
                    () => GridContent.GetChild(mindex).GetComponent<CardView>().SetData(mountInfo));
            }
        } else if (info.type == (int)CardType.Skill) {
            endPos = transform.InverseTransformPoint(SkillBtn.transform.position);
            if (rdata.skillCardId != 0) {
                CardInfo skillInfo = GlobalFunctions.GetProxy<CardProxy>().GetCardInfoById(rdata.skillCardId);
                proxy.UpdateCardCarried(skillInfo, false);
                int sindex = cards.IndexOf(skillInfo);
                MoveCard(skillInfo, SkillBtn.transform.position, transform.InverseTransformPoint(GridContent.GetChild(sindex).position), 0.6f, 1,
                    () => GridContent.GetChild(sindex).GetComponent<CardView>().SetData(skillInfo));
            }
        } else if (info.type == (int)CardType.Pet) {
            endPos = transform.InverseTransformPoint(PetBtn.transform.position);
            if (rdata.petCardId != 0) {
                CardInfo petInfo = GlobalFunctions.GetProxy<CardProxy>().GetCardInfoById(rdata.petCardId);
                proxy.UpdateCardCarried(petInfo, false);
                int pindex = cards.IndexOf(petInfo);
                MoveCard(petInfo, PetBtn.transform.position, transform.InverseTransformPoint(GridContent.GetChild(pindex).position), 0.6f, 1,
                    () => GridContent.GetChild(pindex).GetComponent<CardView>().SetData(petInfo));
            }
        }

        Vector3 start = GridContent.GetChild(index).position;

        MoveCard(cardinfo, start, endPos, 1, 0.6f, () => SetCarriedCard(info));

        SoundManager.GetInstance().PlaySound(SoundType.ZKHK);
    }

    /// <summary>
    /// Unequips a card. The proxy, the RoleData slot id and the slot button are cleared at once;
    /// only the animation depends on the type. If the card's type is the one listed, a copy returns
    /// to its grid cell. Otherwise the copy rises 700 units above the slot over a fixed second
    /// while shrinking to scale zero, because no visible cell exists for it.
    /// </summary>
    public void UnCarryCard(CardInfo info) {
        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        proxy.UpdateCardCarried(info, false);

        CardData data = proxy.GetData(info.configId);
        int index = cards.IndexOf(info);

        RoleData rdata = GlobalFunctions.GetRoleData();
        bool isthistype = data.type == (int)CurType;
        if (data.type == (int)CardType.Mount) {
            rdata.mountCardId = 0;
            MountBtn.Clear();
            if (isthistype) {
                MoveCard(info, MountBtn.transform.position, transform.InverseTransformPoint(GridContent.GetChild(index).position), 0.6f, 1,
                  () => GridContent.GetChild(index).GetComponent<CardView>().SetData(info));
            } else {
                Vector3 uppos = transform.InverseTransformPoint(MountBtn.transform.position);
                uppos = new Vector3(uppos.x, uppos.y + 700, uppos.z);
                MoveCard(info, MountBtn.transform.position, uppos, 1, 0, null, 1);
            }
        } else if (data.type == (int)CardType.Skill) {
            rdata.skillCardId = 0;
            SkillBtn.Clear();
            if (isthistype) {
                MoveCard(info, SkillBtn.transform.position, transform.InverseTransformPoint(GridContent.GetChild(index).position), 0.6f, 1,
                () => GridContent.GetChild(index).GetComponent<CardView>().SetData(info));
            } else {
                Vector3 uppos = transform.InverseTransformPoint(SkillBtn.transform.position);
                uppos = new Vector3(uppos.x, uppos.y + 700, uppos.z);
                MoveCard(info, SkillBtn.transform.position, uppos, 1, 0, null, 1);
            }
        } else if (data.type == (int)CardType.Pet) {
            rdata.petCardId = 0;
            PetBtn.Clear();
            if (isthistype) {
                MoveCard(info, PetBtn.transform.position, transform.InverseTransformPoint(GridContent.GetChild(index).position), 0.6f, 1,
                () => GridContent.GetChild(index).GetComponent<CardView>().SetData(info));
            } else {
                Vector3 uppos = transform.InverseTransformPoint(PetBtn.transform.position);
                uppos = new Vector3(uppos.x, uppos.y + 700, uppos.z);
                MoveCard(info, PetBtn.transform.position, uppos, 1, 0, null, 1);
            }
        }

        SoundManager.GetInstance().PlaySound(SoundType.FAPAIB);
    }

    /// <summary>
    /// Creates a temporary card copy under MovePanel and tweens it. The counter is raised before
    /// the prefab callback, so FilterByType is blocked from the moment of the call. startPos is a
    /// world position; endPos is a local one.
    /// </summary>
    private void MoveCard(CardInfo cardinfo, Vector3 startPos, Vector3 endPos, float startScale, float endScale, Action action = null, float time = 0) {
        movingCount++;
        isMoving = true;
        HPrefabPacker.PackPrefab("Card", (GameObject go) => {
            GlobalFunctions.AddChildToTarget(MovePanel.transform, go.transform);
            go.transform.localScale = new Vector3(startScale, startScale, 1);
            go.GetComponent<CardDisplay>().SetTotalData(cardinfo, false);
            go.transform.position = startPos;
            // Automatic time is 0.3 seconds per 370 units of local distance; for example, 740
            // units take 0.6 seconds.
            if (time == 0) // 自动计算所需时间
                time = Vector3.Distance(go.transform.localPosition, endPos) / 370 * 0.3f;
            go.transform.DOLocalMove(endPos, time);
            // The position and scale tweens share one duration, so the scale tween's completion
            // marks the end of the whole move.
            go.transform.DOScale(endScale, time).OnComplete(() => {
                if (action != null)
                    action();
                // Only the last animation to finish clears isMoving; the clamp keeps the counter
                // from dropping below zero.
                if (--movingCount <= 0) {
                    movingCount = 0;
                    isMoving = false;
                }
                Destroy(go);
            });
        });
    }

    /// <summary>
    /// Fetches every card of one type from the proxy and sorts the list with SortCards.
    /// </summary>
    List<CardInfo> CaculateCardType(CardType type) {
        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        List<CardInfo> infos = proxy.GetCardListByType((int)type);

        SortCards(ref infos);

        return infos;
    }

    void SortCards(ref List<CardInfo> list) {
        // Orders by StateType descending, then by groupId ascending. StateType 2 comes before 1,
        // and with equal StateType, groupId 3 comes before 7.
        list.Sort((CardInfo a, CardInfo b) => {
            int sub = b.StateType - a.StateType;
            if (sub == 0)
                sub = a.groupId - b.groupId;
            return sub;
        });
    }

    public void FilterByType(CardType type) {
        // Ignored while card copies are still flying, since their callbacks index the cells of the
        // current list.
        if (isMoving)
            return;
        CurType = type;
        Vector3 pos = new Vector3(0, CenterView.panel.cachedTransform.localPosition.y, 0);

        switch (type) {
            case CardType.Mount:
                pos.x = mountStartPosX;
                // The ChooseDress marker is moved under the chosen slot button and placed at a
                // fixed offset to highlight it.
                GlobalFunctions.AddChildToTarget(MountBtn.transform, ChooseDress, true);
                SpriteType_bg.spriteName = "cardphoto_bg01";
                SpriteType.spriteName = "cardphoto_icon01";
                break;
            case CardType.Pet:
                pos.x = petStartPosX;
                GlobalFunctions.AddChildToTarget(PetBtn.transform, ChooseDress, true);
                SpriteType_bg.spriteName = "cardphoto_bg02";
                SpriteType.spriteName = "cardphoto_icon02";
                break;
            case CardType.Skill:
                pos.x = skillStartPosX;
                GlobalFunctions.AddChildToTarget(SkillBtn.transform, ChooseDress, true);
                SpriteType_bg.spriteName = "cardphoto_bg03";
                SpriteType.spriteName = "cardphoto_icon03";
                break;
        }

        ChooseDress.localPosition = new Vector3(-4.5f, -33f, 0);

        cards = CaculateCardType(CurType);

        // All cells are hidden first and only the first cards.Count are shown again, so cells left
        // over from a longer list stay hidden.
        NGUITools.SetActiveChildren(GridContent.gameObject, false);
        int count = GridContent.transform.childCount;

        int length = cards.Count;

        // 调整位置
        for (int i = 0; i < length; i++) {
            GameObject go;
            if (i >= count)
                go = NGUITools.AddChild(GridContent.gameObject, CardPrefab.gameObject);
            else
                go = GridContent.transform.GetChild(i).gameObject;

            go.GetComponent<CardView>().SetData(cards[i]);
            go.GetComponent<CardView>().sortIndex = i;
            go.SetActive(true);
        }

        // After the grid repositions, the scroll view is reset and its x is saved as the base that
        // RefreshWindowData scrolls from.
        GridContent.repositionNow = true;

        CenterView.ResetPosition();
        viewStartPosX = CenterView.transform.localPosition.x;
    }
}
