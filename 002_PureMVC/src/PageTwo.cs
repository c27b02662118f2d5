/*
 * Fills the endless ranking page. InitPage2 shows the refresh countdown, hides every grid row,
 * then fills at most five rows from the list, reusing rows keyed by player name. The local
 * player's row uses the second background and also sets the page's rank name and icon from
 * RankProxy by grade. GetSpWjRefTime counts the seconds until the next Wednesday or Sunday
 * midnight and formats them through GlobalTools.ConvertIntToTime.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class PageTwo : MonoBehaviour
{
    //海洋无尽
    public UIToggle BtnHY;
    //极地无尽
    public UIToggle BtnJD;
    public UIGrid Grid_List;
    public Transform Go_Item2;
    /// <summary>
    /// Rows keyed by player name. Two entries with the same name share one row, and the later
    /// entry's data wins.
    /// </summary>
    private Dictionary<string, GameObject> dic = new Dictionary<string, GameObject>();
    public UISprite SpriteRank;
    public UILabel LabelRankName;
    public UILabel LabelTime;
    public UIButton Btngz;
    //只显示前5个
    public void InitPage2(List<RankItemInfo> list)
    {
        LabelTime.text= GetSpWjRefTime();
        Go_Item2.gameObject.SetActive(false);
        // Every existing row is hidden first, so players missing from the new list disappear. Rows
        // that are filled are shown again below.
        CleanItem();
        // Counts down from 5, so only the first five entries are shown; a shorter list shows them
        // all.
        int count = 5;
        foreach (RankItemInfo info in list)
        {
            if (count <= 0) break;
            GameObject itemgo;
            if (!dic.TryGetValue(info.name, out itemgo))
            {
                //不存在
                itemgo = NGUITools.AddChild(Grid_List.gameObject, Go_Item2.gameObject);
                dic.Add(info.name, itemgo);
            }
            //bg背景
            UISprite _SpriteBg1 = itemgo.transform.FindChild("SpriteBg1").GetComponent<UISprite>();
            UISprite _SpriteBg2 = itemgo.transform.FindChild("SpriteBg2").GetComponent<UISprite>();
            // Only the entry whose name equals the role's name updates the page-level rank label
            // and icon.
            if (info.name == GlobalFunctions.GetRoleData().name)
            {

                _SpriteBg2.gameObject.SetActive(true);
                _SpriteBg1.gameObject.SetActive(false);
                RankData _data = GlobalFunctions.GetProxy<RankProxy>().GetRankData(info.grade);
                if (_data != null)
                {
                    LabelRankName.text = _data.Rank_Name;
                    SpriteRank.spriteName = _data.Ranking_Icon;
                }
            }
            else
            {
                _SpriteBg2.gameObject.SetActive(false);
                _SpriteBg1.gameObject.SetActive(true);
            }
            //名次
            UILabel _Labelmc = itemgo.transform.FindChild("Labelmc").GetComponent<UILabel>();
            _Labelmc.text = info.ranking.ToString();

            //头像
            UISprite _headicon = itemgo.transform.FindChild("headicon").GetComponent<UISprite>();
            _headicon.spriteName = info.headicon;
            UILabel _LabelRoleName = _headicon.transform.FindChild("LabelRoleName").GetComponent<UILabel>();
            _LabelRoleName.text = info.name;
            UILabel _LabelPoints = _headicon.transform.FindChild("LabelPoints").GetComponent<UILabel>();
            _LabelPoints.text = info.point.ToString();
            itemgo.gameObject.SetActive(true);
            count--;
        }
        Grid_List.repositionNow = true;
    }
    //清理已经显示的Item
    private void CleanItem()
    {
        // Hides every grid child; rows are never destroyed, only hidden and reused.
        List<Transform> list = Grid_List.GetChildList();
        foreach (Transform tr in list)
        {
            tr.gameObject.SetActive(false);
        }
    }
    public string GetSpWjRefTime()
    {
        DateTime dt = DateTime.Now;
        // The numeric day value moves the date to Monday of this week: Wednesday (3) goes back 2
        // days. Sunday (0) moves forward 1 day to the following Monday.
        DateTime dt_little = dt.AddDays(1 - Convert.ToInt32(dt.DayOfWeek.ToString("d")));//周1
        int week = (int)dt.DayOfWeek;//0周日1周1
        DateTime dt_edata;
        // Sunday to Tuesday target Wednesday; Wednesday to Saturday target Sunday. For example,
        // Tuesday 10:00 gives Monday+2 = Wednesday. A Sunday targets the Wednesday after the next
        // Monday.
        if (week < 3)
        {
            dt_edata = dt_little.AddDays(2);//周3
        }
        else
        {
            dt_edata = dt_little.AddDays(6);//周日
        }
        // Truncating to Date makes the target midnight at the start of that day. Tuesday 10:00
        // gives 14 hours, or 50400 seconds.
        dt_edata = dt_edata.Date;
        TimeSpan ts = dt_edata.Subtract(dt);
        // The cast drops fractional seconds before formatting.
        int m = (int)ts.TotalSeconds;
        return GlobalTools.ConvertIntToTime(m);

    }

}
