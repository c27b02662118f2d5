/*
 * Drives the card fusion screen for the recipe id passed as window data. RefreshWindowData loads
 * the three material cards from the recipe's groups into CombineCard slots 0 to 2, then runs
 * CheckCondition, which enables the combine button only when every slot is ready. On success,
 * CombineOk plays the fusion animation and flies the three source cards together with DOTween.
 * After a delay it grows the result card into view. Hiding the panel (but not destroying it) puts
 * the sources and the result card back in their starting state so the next open begins fresh.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class CardCombinePanel : BaseWindow 
{
    public UnityEngine.Transform TransAni;
    public UIButton BtnCombine;

    public CombineCard CombineCard1;
    public CombineCard CombineCard2;
    public CombineCard CombineCard3;
    public UnityEngine.Transform ResultCard;
    public UnityEngine.Transform SprLock;

    [HideInInspector]
    public List<CombineCard> list;

    /// <summary>
    /// A new AnimationObject is created on every refresh, wrapping the first child of TransAni.
    /// </summary>
    AnimationObject ani;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_CardCombinePanel;
        base.InitWindowOnAwake();
        this.openinfo.windowType = UIWindowType.Normal;
        this.openinfo.topBarMode = UITopBarMode.Need;
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.backgroundType = UIWindowBackground.DrawCard_Bg;
    }

    /// <summary>
    /// 检测是否可以合成魔卡
    /// </summary>
    public void CheckCondition()
    {
        bool value = false;
        // The loop stops at the first slot that is not ready, so value ends true only when all
        // slots are ready. An empty list leaves it false, which keeps the button disabled.
        for (int i = 0; i < list.Count; ++i)
        {
            value = list[i].beReady;
            if (!value)
            {
                break;
            }
        }
        BtnCombine.isEnabled = value;

        SprLock.gameObject.SetActive(!value);
    }

    protected override void BeforeHideOrDestroy(bool beDestroy = false)
    {
        // Resetting happens only on hide, because a destroyed panel has nothing to reuse. The NGUI
        // TweenPosition is re-enabled and rewound so the sources animate in again, and the result
        // card gets position (6, -93) and scale zero so it starts hidden.
        if (!beDestroy)
        {
            CombineCard1.gameObject.SetActive(true);
            CombineCard1.transform.localScale = UnityEngine.Vector3.one;
            CombineCard1.GetComponent<TweenPosition>().enabled = true;
            CombineCard1.GetComponent<TweenPosition>().ResetToBeginning();

            CombineCard2.transform.localScale = UnityEngine.Vector3.one;
            CombineCard2.gameObject.SetActive(true);
            CombineCard2.GetComponent<TweenPosition>().enabled = true;
            CombineCard2.GetComponent<TweenPosition>().ResetToBeginning();

            CombineCard3.transform.localScale = UnityEngine.Vector3.one;
            CombineCard3.gameObject.SetActive(true);
            CombineCard3.GetComponent<TweenPosition>().enabled = true;
            CombineCard3.GetComponent<TweenPosition>().ResetToBeginning();

            ResultCard.transform.localPosition = new UnityEngine.Vector3(6f, -93f, 0f);
            ResultCard.transform.localScale = UnityEngine.Vector3.zero;
        }
    }

    public override void RefreshWindowData()
    {
        ani = new AnimationObject(TransAni, "default");
        ani.SetBody(TransAni.GetChild(0).gameObject);

         if(list == null)
         {
             list = new List<CombineCard>();
             list.Add(CombineCard1);
             list.Add(CombineCard2);
             list.Add(CombineCard3);
         }

         // WindowData must be a boxed int recipe id for this unboxing to succeed.
         int id = (int)WindowData;
         CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
         SynthesizeData data = proxy.GetSynthesizeData(id);

         CardInfo info = proxy.GetCardInfoByGroup(data.materialGroup1);
         CombineCard1.SetData(info, 0);

         info = proxy.GetCardInfoByGroup(data.materialGroup2);
         CombineCard2.SetData(info, 1);

         info = proxy.GetCardInfoByGroup(data.materialGroup3);
         CombineCard3.SetData(info, 2);

         CheckCondition();  
    }

    /// <summary>
    /// 魔卡合成成功
    /// </summary>
    /// <param name="info"></param>
    public void CombineOk(CardInfo info)
    {
        BtnCombine.isEnabled = false;
         // Plays the composite animation once, then switches to a looping stand animation when it
         // ends.
         ani.PlayAnimation ("composite", false, 1, (AnimationObject obj) => {
             ani.PlayAnimation ("stand", true, 1, null);
         });

        MoveSourceCard();

        // The result appears 1.5 s after the start, well after the last source card lands at 0.1 +
        // 0.5 = 0.6 s. This delay is a coroutine, so hiding the panel first cancels it.
        DelayDoAction(() =>
        {
            InitCard(ResultCard, info);
        }, 1.5f);
    }

    /// <summary>
    /// 移动源三张卡片
    /// </summary>
    void MoveSourceCard()
    {
         // The NGUI tweeners are disabled so they do not fight DOTween over position.
         // BeforeHideOrDestroy enables them again.
         CombineCard1.GetComponent<UITweener>().enabled = false;
         CombineCard2.GetComponent<UITweener>().enabled = false;
         CombineCard3.GetComponent<UITweener>().enabled = false;

         float time = 0.5f;

         // All three cards move to (5, -123) over 0.5 s and deactivate on arrival. The moves start
         // 0, 0.05 and 0.1 s apart, while the scale to 0.3 starts at once for all three.
         ShortcutExtensions.DOLocalMove(CombineCard1.transform, new UnityEngine.Vector3(5f, -123f, 0f), time).OnComplete(() =>
         {
             CombineCard1.gameObject.SetActive(false);
        });
         ShortcutExtensions.DOScale(CombineCard1.transform, 0.3f, time);

        ShortcutExtensions.DOLocalMove(CombineCard2.transform, new UnityEngine.Vector3(5f, -123f, 0f), time).SetDelay(0.05f).OnComplete(() =>
        {
           CombineCard2.gameObject.SetActive(false);
        });
        ShortcutExtensions.DOScale(CombineCard2.transform, 0.3f, time);

        ShortcutExtensions.DOLocalMove(CombineCard3.transform, new UnityEngine.Vector3(5f, -123f, 0f), time).SetDelay(0.1f).OnComplete(() =>
        {
            CombineCard3.gameObject.SetActive(false);
        });
        ShortcutExtensions.DOScale(CombineCard3.transform, 0.3f, time);
    }

    /// <summary>
    /// 显示获得的道具卡片
    /// </summary>
    /// <param name="info"></param>
    void InitCard(UnityEngine.Transform trans, CardInfo info)
    {
        // The first child is the quality frame. Its sprite name is the description of the card's
        // quality plus "_b", and a null info leaves the sprite as it was.
        UnityEngine.Transform child = trans.GetChild(0);
        child.gameObject.SetActive(true);
        if (info != null) 
        {
            CardData data = GlobalFunctions.GetProxy<CardProxy>().GetData(info.configId);
            child.GetComponent<UISprite>().spriteName = EnumHandler.GetDescription(typeof(CardQuality), data.quality.ToString()) + "_b";
        }

        CardDisplay cd  = trans.GetChild(1).GetComponent<CardDisplay>();
        cd.gameObject.SetActive(false);
        // Clicks are blocked while the card pops in, and the collider is enabled again only when
        // the scale tween completes.
        trans.GetComponent<UnityEngine.BoxCollider2D>().enabled = false;
        ShortcutExtensions.DOLocalMoveY(trans, 40f, 0.3f);
        // Scales from whatever the card had (zero after a reset) to 1 over 0.3 s with an overshoot
        // ease, then fills the card display with info.
        ShortcutExtensions.DOScale(trans, 1f, 0.3f).SetEase(Ease.OutBack).OnComplete(() =>
        {
            trans.GetComponent<UnityEngine.BoxCollider2D>().enabled = true;
            cd.SetTotalData(info);
        });
    }
}
