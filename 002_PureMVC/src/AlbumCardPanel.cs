/*
 * Card album with a horizontal scroll view. The first refresh clones an entry for every card from
 * the hidden Card template, using the lists for types 2, 4 and 3. Later refreshes update those
 * entries in place by parsing each child's name back to a list and an index. Sorting each list by
 * groupId keeps those indexes stable between refreshes. CenterOn scrolls so that a given entry
 * sits at the horizontal middle.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class AlbumCardPanel : BaseWindow
{
    public UIButton BtnLottery;
    public Transform Card;
    public UILabel LabelCard;
    public UIScrollView AlbumView;

    public AlbumCardPanel()
    {

    }

    public override void InitWindowOnAwake()
    {
        base.windowID = WindowID.WindowID_AlbumCardPanel;
        base.InitWindowOnAwake();
        base.openinfo.windowType = UIWindowType.Normal;
        base.openinfo.showMode = UIWindowShowMode.HideOther;
        base.openinfo.topBarMode = UITopBarMode.Need;
        base.openinfo.backgroundType = UIWindowBackground.DrawCard_Bg;
    }

    void Start()
    {
        // The template stays hidden; clones are activated one by one when they are generated.
        Card.gameObject.SetActive(false);
    }

    public void CenterOn(GameObject go)
    {
        Vector3[] corners = AlbumView.panel.worldCorners;
        // worldCorners[0] is the bottom-left and [2] the top-right corner, so their midpoint is
        // the panel's center.
        Vector3 center = (corners[2] + corners[0]) * 0.5f;
        Transform panelTrans = AlbumView.panel.cachedTransform;
        Vector3 localOffset = panelTrans.InverseTransformPoint(go.transform.position);
        Vector3 oriOffset = panelTrans.InverseTransformPoint(center);


        Vector3 offset = localOffset - oriOffset;
        // Zeroing y keeps the scroll horizontal; SpringPanel then eases the panel to its position
        // minus the item's offset from the center, at strength 8.
        offset.y = 0;
        SpringPanel.Begin(AlbumView.panel.cachedGameObject, panelTrans.localPosition - offset, 8f, true);
    }

    public override void ResetWindow()
    {
        base.gameObject.SetActive(true);

        base.ResetWindow();
    }
    public override void RefreshWindowData()
    {
        // The scroll view's panel depth is set one above the window's panel so the cards draw over
        // it.
        AlbumView.GetComponent<UIPanel>().depth = this.transform.GetComponent<UIPanel>().depth + 1;
        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();

        LabelCard.text = proxy.CardNum + "/" + proxy.TotalCardNum;

        List<CardInfo> orangeList = proxy.GetCardListByType(2);
        // Ascending groupId order keeps each card at the same index on every refresh, which the
        // update branch below relies on.
        orangeList.Sort((a, b) => { return a.groupId - b.groupId; });
        List<CardInfo> goldList = proxy.GetCardListByType(4);
        goldList.Sort((a, b) => { return a.groupId - b.groupId; });
        List<CardInfo> purpleList = proxy.GetCardListByType(3);
        purpleList.Sort((a, b) => { return a.groupId - b.groupId; });

        int childCount = AlbumView.transform.childCount;
        // No children under the scroll view means the album has not been built yet.
        if (childCount == 0)
        {//生成所有卡牌信息
            int maxNormalCount = 0;
            int maxBlueCount = 0;
            CaculateCard(orangeList, ref maxNormalCount, ref maxBlueCount);//计算卡牌最普通品质和最稀有的卡牌数量
            CaculateCard(goldList, ref maxNormalCount, ref maxBlueCount);//计算卡牌最普通品质和最稀有的卡牌数量
            // The two counts become maxima across the lists, not sums: normal counts 5, 3 and 7
            // leave maxNormalCount at 7.
            CaculateCard(purpleList, ref maxNormalCount, ref maxBlueCount);//计算卡牌最普通品质和最稀有的卡牌数量

            GenaerateAlbumCard(orangeList, maxNormalCount, maxBlueCount);
            GenaerateAlbumCard(goldList, maxNormalCount, maxBlueCount);
            GenaerateAlbumCard(purpleList, maxNormalCount, maxBlueCount);
        }
        else
        {//更新卡牌信息
            for (int i = 0; i < childCount; i++)
            {
                Transform oldTrans = AlbumView.transform.GetChild(i);
                // Entry names are expected as "<type>_<index>", so "4_3" is refreshed from
                // goldList[3].
                string[] names = oldTrans.name.Split('_');
                if (int.Parse(names[0]) == 2)
                {
                    int longKey = int.Parse(names[1]);
                    oldTrans.GetComponent<AlbumCard>().UpData(orangeList[longKey]);
                }
                else if (int.Parse(names[0]) == 4)
                {
                    int longKey = int.Parse(names[1]);
                    oldTrans.GetComponent<AlbumCard>().UpData(goldList[longKey]);
                }
                else if (int.Parse(names[0]) == 3)
                {
                    int longKey = int.Parse(names[1]);
                    oldTrans.GetComponent<AlbumCard>().UpData(purpleList[longKey]);
                }
            }
        }

        StartCoroutine(ResetView());
    }

    /// <summary>
    /// Resetting one frame later lets the new entries be in place before the view snaps back to its
    /// start.
    /// </summary>
    IEnumerator ResetView()
    {
        yield return null;
        AlbumView.ResetPosition();
    }

    private void GenaerateAlbumCard(List<CardInfo> cards, int maxNormalCount, int maxBlueCount)
    {
        int normalCount = 0;
        int blueCount = 0;
        int listCount = cards.Count;
        for (int i = 0; i < listCount; i++)
        {
            GameObject go = NGUITools.AddChild(AlbumView.gameObject, Card.gameObject);
            go.transform.localScale = new Vector3(0.5f, 0.5f, 1);
            go.SetActive(true);
            // normalCount and blueCount start at 0 for each list and are passed by ref, so entries
            // in the same list share the running counts.
            go.GetComponent<AlbumCard>().SetData(cards[i], i, maxNormalCount, maxBlueCount, ref normalCount, ref blueCount);
        }
    }

    /// <summary>
    /// Skips cards of quality 5, counts quality 4 as blue and every other quality as normal. It
    /// then keeps the larger of each incoming count and this list's count.
    /// </summary>
    private void CaculateCard(List<CardInfo> cards, ref int normalCount, ref int blueCount)
    {
        int normal = 0;
        int blue = 0;
        CardProxy proxy = GlobalFunctions.GetProxy<CardProxy>();
        int listCount = cards.Count;
        for (int i = 0; i < listCount; i++)
        {
            CardInfo config = cards[i];
            // Quality is read from the card's first config, groupId * 100 + 1.
            CardData data = proxy.GetData(config.groupId * 100 + 1);
            if (data.quality == 5)
            {
                continue;
            }
            if (data.quality == 4)
            {
                blue++;
            }
            else
            {
                normal++;
            }
        }
        normalCount = normalCount > normal ? normalCount : normal;
        blueCount = blueCount > blue ? blueCount : blue;
    }
}
