/*
 * Runs the card upgrade screen. The card to upgrade comes in as WindowData, and every non-equipped
 * card listed by CardProxy becomes a draggable cell. Dragging a cell down adds its id to eatCards
 * and dragging up removes one copy; each drag animates a clone through MoveObject. CheckExp then
 * sums the experience from the fed cards and shows the projected bar. UpdateProgress must set
 * ExpNeed before CheckExp uses it, and TakeOffCard returns every fed card at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

public class CardUpgradePanel : BaseWindow {

    public UIButton BtnUpgrade;
    public UIButton BtnCancel;
    public UIProgressBar CurProgressbar;
    public UILabel Label_Progress;
    public UIProgressBar ResultProgressbar;

    public UILabel LabelCur;
    public UILabel LabelNext;

    public UIGrid Grid;

    public ExpCardDisplay Card;

    public UIScrollView ScrollView;

    public Transform bottom;
    public Transform CurStar;
    public Transform NextStar;

    public UIPanel MovePanel;

   
    /// <summary>
    /// Config ids of the cards being fed, one entry per copy; the same id repeats when a card is
    /// fed more than once.
    /// </summary>
    [HideInInspector]
    public List<int> eatCards = new List<int>();

    /// <summary>
    /// Feed candidates in grid-child order, so a list index is also a Grid child index.
    /// </summary>
    List<CardInfo> cards;

    /// <summary>
    /// Set by CheckExp when the projected experience reaches ExpNeed; further feeding is then
    /// refused.
    /// </summary>
    bool isOverflow;

    private int ExpNeed { get; set; }

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_CardUpgradePanel;
        base.InitWindowOnAwake();

        this.openinfo.windowType = UIWindowType.Normal;
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.topBarMode = UITopBarMode.Need;
        this.openinfo.backgroundType = UIWindowBackground.DrawCard_Bg;
    }

    protected override void BeforeHideOrDestroy(bool beDestroy = false) {
        // All state is cleared and the grid cells are destroyed, so RefreshWindowData rebuilds
        // them from scratch.
        eatCards.Clear();
        cards.Clear();
        CurProgressbar.value = 0;
        ResultProgressbar.value = 0;
        NGUITools.DestroyChildren(this.Grid.transform);
       
        base.BeforeHideOrDestroy(beDestroy);
    }

    public void UpdateProgress(bool easing) {


        CardInfo data = WindowData as CardInfo;

        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        CardData carddata = proxy.GetData((int)data.configId);

        // Stars above five use the five-star row. Quality 4 at 7 stars gives key 45; at 3 stars it
        // gives key 43.
        int key=0;
        if (data.cardstar >5)
        {
            key = carddata.quality * 10 + 5;
        }else
            key = carddata.quality * 10 + (int)data.cardstar;


        RisingData risdata = proxy.GetRisingData(key);

        ExpNeed = risdata.ExpNeed;
        // ExpNeed is assigned first because CheckExp divides by it.
        CheckExp(easing);

        float value = (float)data.cardexp / ExpNeed;

        if (easing)
        {
            TweenValue.Begin<TweenValue>(CurProgressbar.gameObject, 0.3f, CurProgressbar.value, value).onUpdate = (p) => CurProgressbar.value = p;
            // A star change is detected by comparing against the old label text, so the labels are
            // updated only after this check. The two star sprites then flip one after the other.
            if (data.cardstar.ToString() != LabelCur.text)
            {
                CurStar.DOLocalRotate(new Vector3(0, 90, 0), 0.2f, RotateMode.LocalAxisAdd).SetLoops(2, LoopType.Yoyo);
                NextStar.DOLocalRotate(new Vector3(0, 90, 0), 0.2f, RotateMode.LocalAxisAdd).SetLoops(2, LoopType.Yoyo).SetDelay(0.2f);
            }
        }

        else
            CurProgressbar.value = value;

        LabelCur.text = data.cardstar.ToString();
        LabelNext.text = (data.cardstar + 1).ToString();
        
    }

    public override void RefreshWindowData() {


        CardInfo data = WindowData as CardInfo;

        UpdateProgress(false);

        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        // Cells are added in list order, which TakeOffCard relies on when it maps a list index to
        // a Grid child.
        cards = proxy.GetNoEquippedCarList(data.configId);

        int i = 0;

        int length = cards.Count;
        for (i = 0; i < length; i++) {
            // Card is cloned here before it receives the upgraded card's data at the end of the
            // method; each clone gets its own data.
            GameObject card = NGUITools.AddChild(Grid.gameObject, Card.gameObject);
            card.transform.localScale = new Vector3(0.75f,0.75f,0.75f);
            card.AddMissingComponent<ExtendDragScrollView>();
            card.AddMissingComponent<UIDragScrollView>();

            card.GetComponent<ExpCardDisplay>().SetTotalData(cards[i], false);
            card.GetComponent<ExpCardDisplay>().onDragEnd = CardDragEnd;
            // 设置颜色
            GlobalFunctions.SetUITransformColor(card.transform, Color.white);
            card.SetActive(true);
        }

        Grid.repositionNow = true;

        ScrollView.ResetPosition();

        Card.SetTotalData(data, false);
    }

    public void TakeOffCard() {

        // Ids are made distinct so each cell animates once even if its card was fed several times.
        // ReduceStar(0) then resets its display to no copies taken.
        var distinctInfos = eatCards.Distinct().ToList();
        int i = 0;
        int count = distinctInfos.Count;
        int index = -1;
        for (i = 0; i < count; i++) {
            index = cards.FindIndex(delegate(CardInfo info) {
                return info.configId == distinctInfos[i];
            });

            var go = Grid.transform.GetChild(index).gameObject;
            go.GetComponent<ExpCardDisplay>().ReduceStar(0);

            MoveObject(go, 0.3f, 0.75f, bottom.position, transform.InverseTransformPoint(go.transform.position));
        }
        eatCards.Clear();
        CheckExp(true);
    }

    #region callback
    /// <summary>
    /// Handles a drag that ends on a feed cell; taked counts how many copies of this card are
    /// already fed. Dragging up removes one copy. Dragging down adds one unless the bar would
    /// overflow or all stars are used: a 2-star card with taked 2 gives 2 - 2 = 0 and is refused.
    /// </summary>
    void CardDragEnd(GameObject go, bool isUp) {

        ExpCardDisplay card = go.GetComponent<ExpCardDisplay>();

        int cardid = card.GetCardId;
        int taked = 0;
        for (int i = 0; i < eatCards.Count; i++) {
            if (eatCards[i] == cardid)
                taked++;
        }
        Vector3 leftPosition;
        Vector3 rightPosition;
        float startScale = 1;
        float endScale;
        if (isUp) {
            // 不存在于喂养中就没必要处理了
            if (!eatCards.Contains(cardid))
                return;
            leftPosition = bottom.position;
            rightPosition = transform.InverseTransformPoint(go.transform.position);
            startScale = 0.3f;
            endScale = 0.75f;
            // ReduceStar receives the new number of copies taken; Remove drops only the first
            // matching entry.
            card.ReduceStar(taked - 1);
            eatCards.Remove(cardid);
        } else {
            leftPosition = go.transform.position;
            rightPosition = bottom.localPosition;
            endScale = 0.3f;
            if (isOverflow) {
                GlobalFunctions.SendTipMsg("再喂经验槽就爆炸了！");//提醒卡牌经验要爆炸
                return;
            }
            if (card.cardResult.cardstar - taked <= 0) {
                GlobalFunctions.SendTipMsg("卡牌已被消耗，请选择其它卡牌！");
                return;
            }
            card.ReduceStar(taked + 1);
            eatCards.Add(cardid);
            SoundManager.GetInstance().PlaySound(SoundType.CARDTOUCH);
        }
        MoveObject(go, startScale, endScale, leftPosition, rightPosition);
        CheckExp(true);
    }

    /// <summary>
    /// Animates a clone of the cell from a world start to a local target over 0.3 seconds, then
    /// destroys the clone; the original cell stays in the grid.
    /// </summary>
    private void MoveObject(GameObject go, float startScale, float endScale, Vector3 initPos, Vector3 targetPos) {
        GameObject moveobject = Instantiate(go) as GameObject;
        GlobalFunctions.SetUITransformColor(moveobject.transform, Color.white);
        GlobalFunctions.AddChildToTarget(MovePanel.transform, moveobject.transform);
        moveobject.transform.localScale = new Vector3(startScale, startScale, 1);
        moveobject.transform.position = initPos;
        float time = 0.3f;
        moveobject.transform.DOLocalMove(targetPos, time);
        moveobject.transform.DOScale(endScale, time).OnComplete(() => { Destroy(moveobject); });
    }

    #endregion

    #region methond
    /// <summary>
    /// Projected experience is the card's own exp plus one configured value per fed copy, looked up
    /// by the id stored in the quality's extended description. For example, cardexp 40 plus two
    /// copies worth 30 each gives 100. With ExpNeed 100, the label reads 100/100, isOverflow is set
    /// and the bar is full.
    /// </summary>
    private void CheckExp(bool easing) {
        CardInfo data = WindowData as CardInfo;

        float exp = data.cardexp;
        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        PublicTConfigProxy tproxy = GlobalFunctions.GetProxy<PublicTConfigProxy>();

        CardData carddata;
        int type=0;
        for (int i = 0; i < eatCards.Count; i++) {
            carddata = proxy.GetData(eatCards[i]);
            type= int.Parse(EnumHandler.GetExDescription(typeof(CardQuality), ((int)carddata.quality).ToString()));
            exp += tproxy.GetPublicValueById(type);

           
        }
        Label_Progress.text = string.Format("{0}/{1}", exp, ExpNeed);
        isOverflow = exp >= ExpNeed;
        float value = exp / ExpNeed;


        if (easing)
        {
            TweenValue.Begin<TweenValue>(ResultProgressbar.gameObject, 0.3f, ResultProgressbar.value, value).onUpdate = (p) => ResultProgressbar.value = p;

        }
        else
            ResultProgressbar.value = value;

        // Upgrading and cancelling are offered only while at least one card is being fed.
        BtnUpgrade.isEnabled = eatCards.Count>0;
        BtnCancel.gameObject.SetActive(eatCards.Count > 0) ;
    }
    #endregion
}
