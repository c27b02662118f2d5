/*
 * Fills one row of a ranking list from RankItemInfo, keeping the info so a click opens the rank
 * detail panel with it.
 */
using UnityEngine;

public class RankItemComponent : MonoBehaviour {

	public UISprite SprTop;

	public UISprite GroupType;

	public UISprite PointType;

	public UILabel LabelIndex;

	public UILabel LabelName;

	public UILabel LabelScore;

    public UISprite head;

    [HideInInspector]
    public RankItemInfo Info;

	public void SetData(int type,RankItemInfo info)
	{
        Info = info;
        head.spriteName = info.headicon;
        // type picks the shown score and its icon: 3 uses stars, 4 uses win count, and any other
        // value uses points.
        int score = type == 3? info.stars : (type==4? info.wincount :info.point);
        string pointType = type == 3 ? "ranking_star" : (type == 4 ? "ranking_fight" : "ranking_point");
		// Any ranking up to 3 uses a badge sprite, e.g. rank 2 gives ranking_icon_top02; higher
		// ranks show the number as text.
		if (info.ranking <= 3)
		{
            SprTop.spriteName = string.Format("ranking_icon_top0{0}", info.ranking);
            SprTop.MakePixelPerfect();
            SprTop.gameObject.SetActive(true);
            LabelIndex.gameObject.SetActive(false);
		}else
		{
			LabelIndex.text = info.ranking.ToString();
            SprTop.gameObject.SetActive(false);
            LabelIndex.gameObject.SetActive(true);
		}
		LabelName.text = info.name;
		LabelScore.text = score.ToString();
        PointType.spriteName = pointType;
        // The grade icon comes from RankProxy for every type except 3.
        if (type != 3)
        {
            RankData rankData = GlobalFunctions.GetProxy<RankProxy>().GetRankData(info.grade);
            GroupType.spriteName = rankData.Ranking_Icon;
            GroupType.gameObject.SetActive(true);
        }
        else
        {
            GroupType.gameObject.SetActive(false);
        }
    }

    void OnClick()
    {
        // The detail panel receives an object array of the row info and false.
        GlobalFunctions.OpenPanel(WindowID.WindowID_RankDetailPanel, new object[] { Info,false }, false);
    }
}
