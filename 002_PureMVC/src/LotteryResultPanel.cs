/*
 * Shows the cards from one lottery draw, lets the player flip them, and offers either confirming
 * the result or drawing again. RefreshWindowData wires the button and card clicks, then calls
 * ResetWindow, which lays out one to three cards from the LotteryResult in WindowData and scales
 * each one in through InitCard. Clicking a card goes to CardHandler. When needAgain is set, the
 * card first steps its back frame up one quality per click and only flips once it reaches the real
 * quality. When every card is open, BtnOk and BtnAgain appear, and DoAgain shrinks the cards away
 * before asking CardProxy for a new draw.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

public class LotteryResultPanel : BaseWindow
{
    public UIButton BtnOk;
    public UIButton BtnAgain;
    public Transform card1;
    public Transform card2;
    public Transform card3;
    public UISprite SprType;
    public UILabel LabelConsume;
    public UIGrid Grid;
    public UISprite Spr;

    /// <summary>
    /// Counts cards flipped in this draw; ResetWindow zeroes it, and the buttons show once it
    /// reaches totalCount.
    /// </summary>
    private int openedCount;
    private int totalCount;
    /// <summary>
    /// Maps card data id to the quality currently shown on that card's back in needAgain mode. Two
    /// result cards with the same data id share one entry.
    /// </summary>
    private Dictionary<int, int> tempCardQuality = new Dictionary<int, int>();
    /// <summary>
    /// Layout of card1 and card2 as placed in the scene, captured in InitWindowOnAwake so the
    /// three-card case can undo the tilted two-card layout.
    /// </summary>
    private Vector3 card1Pos;
    private Quaternion card1Rot;
    private Vector3 card2Pos;
    private Quaternion card2Rot;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_LotteryResultPanel;
        base.InitWindowOnAwake();
        openinfo.showMode = UIWindowShowMode.HideOther;
        openinfo.windowType = UIWindowType.PopUp;
        card1Pos = card1.localPosition;
        card1Rot = card1.localRotation;
        card2Pos = card2.localPosition;
        card2Rot = card2.localRotation;
    }

    public override void ResetWindow()
    {
        SoundManager.GetInstance().PlaySound(SoundType.OPENCARDBOX);
        LotteryResult result = this.WindowData as LotteryResult;
        openedCount = 0;
        tempCardQuality.Clear();
        totalCount = result.resultList.Count;
        // Picks the background by card count: 1 gives box01, 2 gives box02, and any other count
        // gives box03.
        Spr.spriteName = totalCount == 1 ? "draw_bg_box01" : totalCount == 2 ? "draw_bg_box02" : "draw_bg_box03";

        // A lotteryType of 0 leaves the cost sprite and label as they were.
        if (result.lotteryType != 0)
        {
            LotteryCardData data = GlobalFunctions.GetProxy<CardProxy>().GetLData(result.lotteryType);
            SprType.spriteName = EnumHandler.GetDescription(typeof(ResEnum), data.moneytype.ToString());
            LabelConsume.text = data.moneynum.ToString();
        }

        // Counts other than 1, 2 or 3 lay out no card. Each layout passes delays of 0, 0.15 and
        // 0.3 so the cards pop in one after another.
        if (totalCount == 1)
        {
            card2.gameObject.SetActive(false);
            card3.gameObject.SetActive(false);
            InitCard(card1, 0, 0);
        }
        else if (totalCount == 2)
        {
            card3.gameObject.SetActive(false);
            card1.localPosition = new Vector3(-165, -2, 0f);
            card1.localRotation = Quaternion.Euler(new Vector3(0, 0, 8));
            InitCard(card1, 0, 0);

            card2.localPosition = new Vector3(151, -2, 0f);
            card2.localRotation = Quaternion.Euler(new Vector3(0, 0, -8));
            InitCard(card2, 0.15f, 1);
        }
        else if (totalCount == 3)
        {
            card2.gameObject.SetActive(true);
            card3.gameObject.SetActive(true);
            card1.localPosition = card1Pos;
            card1.localRotation = card1Rot;
            card2.localPosition = card2Pos;
            card2.localRotation = card2Rot;
            InitCard(card1, 0, 0);
            InitCard(card2, 0.15f, 1);
            InitCard(card3, 0.3f, 2);
        }
    }

    public override void RefreshWindowData()
    {
        SoundManager.GetInstance().PlaySound(SoundType.CARDSHOP_LOOP);
        AddEvents();
        ResetWindow();
    }

    private void InitCard(Transform trans, float delay, int index)
    {
        LotteryResult result = this.WindowData as LotteryResult;
        // CardHandler parses the index back out of this name, so it must stay "card_" followed by
        // the result index.
        trans.name = string.Format("card_{0}", index);
        CardResult info = result.resultList[index];
        CardData data = GlobalFunctions.GetProxy<CardProxy>().GetData(info.configId);

        // Without needAgain the back already shows the card's real quality. With needAgain it
        // starts as a plain back at quality 1 and CardHandler steps it upward.
        if (!result.needAgain)
        {
            trans.GetChild(0).GetComponent<UISprite>().spriteName = EnumHandler.GetDescription(typeof(CardQuality), data.quality.ToString()) + "_b";
        }
        else
        {
            trans.GetChild(0).GetComponent<UISprite>().spriteName = "drawcard_frame_back";
            tempCardQuality[data.id] = 1;
        }

        LotteryResultCard resultCard = trans.GetChild(1).GetComponent<LotteryResultCard>();
        resultCard.gameObject.SetActive(false);
        // The collider stays off until the scale-in tween completes, so a card can't be clicked
        // before SetTotalData has filled it.
        trans.GetComponent<BoxCollider2D>().enabled = false;
        trans.DOScale(new Vector3(1f, 1f, 1f), 0.5f).SetEase(Ease.OutBack).SetDelay(delay).OnComplete(() =>
        {
            trans.GetComponent<BoxCollider2D>().enabled = true;
            resultCard.SetTotalData(info, false);
            // Stars animate only for level-ups at 5 stars or below.
            if (info.IsLevelUp && info.cardstar <= 5)
            {
                resultCard.CardStar.ScaleEffectStar();
            }
        });
    }

    private void AddEvents()
    {
        EventDelegate.Add(BtnOk.onClick, BtnHandler);
        EventDelegate.Add(BtnAgain.onClick, BtnHandler);
        UIEventListener.Get(card1.gameObject).onClick += CardHandler;
        UIEventListener.Get(card2.gameObject).onClick += CardHandler;
        UIEventListener.Get(card3.gameObject).onClick += CardHandler;
    }
    /// <summary>
    /// Example: "card_2".Split('_')[1] is "2", so index 2.
    /// </summary>
    private void CardHandler(GameObject go)
    {
        SoundManager.GetInstance().PlaySound(SoundType.FAPAI);
        LotteryResult result = (LotteryResult)this.WindowData;
        Transform back = go.transform.GetChild(0);
        Transform card = go.transform.GetChild(1);
        Transform flash = go.transform.GetChild(2);
        int index = int.Parse(go.name.Split('_')[1]);
        CardInfo info = result.resultList[index];
        CardData carddata = GlobalFunctions.GetProxy<CardProxy>().GetData(info.configId);

        int key = 0;
        // When no entry exists, key stays 0.
        tempCardQuality.TryGetValue(carddata.id, out key);
        // Turning the flash off and then on again restarts it on every click.
        flash.gameObject.SetActive(false);
        flash.gameObject.SetActive(true);

        // Example for a quality-3 card with needAgain: the entry starts at 1. The first click
        // raises it to 2, the second to 3, and the third finds key equal to quality and flips the
        // card. Quality 6 skips the stepping and flips on the first click.
        if (key != carddata.quality && result.needAgain && carddata.quality != 6)
        {
            tempCardQuality[carddata.id]++;
            back.GetComponent<UISprite>().spriteName = EnumHandler.GetDescription(typeof(CardQuality), tempCardQuality[carddata.id].ToString()) + "_b";
            SoundManager.GetInstance().PlaySound(SoundType.FANPAIBM);
            return;
        }
        // Disabling the collider stops a second flip of the same card. This is why openedCount
        // counts each card only once.
        go.GetComponent<BoxCollider2D>().enabled = false;
        SoundManager.GetInstance().PlaySound(SoundType.FAPAI3);
        // Scaling x from 1 to -1 mirrors the card. Once x drops below 0.05 (edge-on), the face is
        // swapped in for the back, so the swap happens mid-turn.
        go.transform.DOScale(new Vector3(-1, 1, 1), 0.4f)
            .OnUpdate(() =>
            {
                if (go.transform.localScale.x < 0.05)
                {
                    card.gameObject.SetActive(true);
                    back.gameObject.SetActive(false);
                }
            })
            .OnComplete(() =>
            {
                // Quality 1 gets only a sound, while 2 and 3 also play a colour effect. The
                // last-star effect runs for every quality.
                if (carddata.quality == 1)
                {
                    SoundManager.GetInstance().PlaySound(SoundType.FANPTPAI);
                }
                else if (carddata.quality == 2)
                {
                    SoundManager.GetInstance().PlaySound(SoundType.FANXYPAI);
                    card.GetComponent<LotteryResultCard>().PlayEffect(LotteryResultCard.EFFECT_TYPE.HUANGSE);
                }
                else if (carddata.quality == 3)
                {
                    SoundManager.GetInstance().PlaySound(SoundType.FANSSPAI);
                    card.GetComponent<LotteryResultCard>().PlayEffect(LotteryResultCard.EFFECT_TYPE.ZISE);
                }
                card.GetComponent<LotteryResultCard>().PlayLastStarEffect();
            });
        // The count rises as soon as the flip starts, not when the tween ends.
        openedCount++;
        if (openedCount >= totalCount)
        {
            BtnOk.gameObject.SetActive(true);
            // BtnAgain is offered only for needAgain draws.
            NGUITools.SetActiveSelf(BtnAgain.gameObject, ((LotteryResult)WindowData).needAgain);
            Grid.Reposition();
        }
    }

    /// <summary>
    /// Only active cards shrink. Once small, each card has its back shown and its face hidden,
    /// ready for the next draw's InitCard.
    /// </summary>
    private void ScaleTransform(Transform transform, Vector3 endValue, float delay)
    {
        if (transform.gameObject.activeSelf)
        {
            transform.DOScale(endValue, 0.5f).SetEase(Ease.InBack).SetDelay(delay).OnComplete(() =>
            {
                transform.GetChild(0).gameObject.SetActive(true);
                transform.GetChild(1).gameObject.SetActive(false);
            });
        }
    }

    private void BtnHandler()
    {
        LotteryResult result = (LotteryResult)WindowData;
        // The choice is made by GameObject name, so the buttons must be named exactly "BtnOk" and
        // "BtnAgain".
        switch (UIButton.current.name)
        {
            case "BtnOk":
                if (!result.needAgain)
                {
                    // A non-repeat draw hands its last result card to the card operate panel
                    // before this window hides.
                    GlobalFunctions.OpenPanel(WindowID.WindowID_CardOperatePanel, result.resultList[result.resultList.Count - 1]);
                }
                UIController.GetInstance().HideWindow(windowID, null);
                break;
            case "BtnAgain":
                DoAgain();
                break;
        }
    }

    private void DoAgain()
    {
        LotteryResult result = (LotteryResult)WindowData;
        RoleData data = GlobalFunctions.GetRoleData();
        int LotteryType = result.lotteryType;
        LotteryCardData ldata = GlobalFunctions.GetProxy<CardProxy>().GetLData(LotteryType);
        if (ldata == null)
        {
            return;
        }

        // Gold shortfall example: gold 80 against a cost of 100 passes 20 to the tip. The tip's
        // callback runs the same shrink-and-redraw sequence as a normal retry.
        if (ldata.moneytype == 1
            && data.gold < ldata.moneynum)
        {
            GlobalFunctions.PopResUnenoughTip(ldata.moneytype, ldata.moneynum - data.gold, delegate
            {
                NGUITools.SetActiveSelf(BtnOk.gameObject, false);
                NGUITools.SetActiveSelf(BtnAgain.gameObject, false);
                this.ScaleTransform(this.card1, Vector3.zero, 0);
                this.ScaleTransform(this.card2, Vector3.zero, 0.15f);
                this.ScaleTransform(this.card3, Vector3.zero, 0.3f);
                DelayDoAction(delegate
                {
                    GlobalFunctions.GetProxy<CardProxy>().C2SCardLottery(LotteryType);
                }, 1);
            }, true);
            return;
        }

        // A diamond shortfall only shows the tip and does not redraw.
        if (ldata.moneytype == 2 && data.diamond < ldata.moneynum)
        {
            GlobalFunctions.PopResUnenoughTip(ldata.moneytype, 0, null, true);
            return;
        }

        // Buttons hide and the cards shrink with staggered delays of 0, 0.15 and 0.3 before the
        // draw request is sent through DelayDoAction.
        NGUITools.SetActiveSelf(BtnOk.gameObject, false);
        NGUITools.SetActiveSelf(BtnAgain.gameObject, false);
        this.ScaleTransform(this.card1, Vector3.zero, 0);
        this.ScaleTransform(this.card2, Vector3.zero, 0.15f);
        this.ScaleTransform(this.card3, Vector3.zero, 0.3f);
        DelayDoAction(delegate
        {
            GlobalFunctions.GetProxy<CardProxy>().C2SCardLottery(LotteryType);
        }, 1);
    }
}

/// <summary>
/// Window data for LotteryResultPanel. needAgain enables face-down quality stepping and the again
/// button, lotteryType selects the cost entry (0 hides it), and resultList holds one to three
/// cards.
/// </summary>
public class LotteryResult
{
    public bool needAgain;
    public int lotteryType;
    public List<CardInfo> resultList;
}
