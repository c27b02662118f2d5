/*
 * Shows the level preparation popup with three purchasable items, chosen at random without repeats
 * from six fixed ids. Each item is also given the int from WindowData.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 关卡准备界面
/// </summary>
public class LevelPreparePanel : BaseWindow {
    public LevelBuyItemComponent Go_Item_01;
    public LevelBuyItemComponent Go_Item_02;
    public LevelBuyItemComponent Go_Item_03;


    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_LevelPreparePanel;
        base.InitWindowOnAwake();
        this.openinfo.windowType = UIWindowType.PopUp;
    }

    public override void RefreshWindowData()
    {
        List<int> source = new List<int>() { 50101, 50102, 50103, 50104, 50105, 50106 };
        // GetRandomList removes each pick from source, so the three ids are distinct. WindowData
        // must be a boxed int.
        List<int> ids = GetRandomList(source, 3);
        this.Go_Item_01.SetData(ids[0], (int)WindowData);
        this.Go_Item_02.SetData(ids[1], (int)WindowData);
        this.Go_Item_03.SetData(ids[2], (int)WindowData);
    }

    /// <summary>
    /// Draws num entries without replacement and mutates source. If source runs out first, the
    /// result is shorter than num.
    /// </summary>
    List<int> GetRandomList(List<int> source, int num)
    {
        List<int> result = new List<int>();
        System.Random rd = new System.Random();
        int index;
        for (int i = 0; i < num; i++)
        {
            if (source.Count > 0)
            {
                index = rd.Next(0, source.Count);
                result.Add(source[index]);
                source.RemoveAt(index);
            }
        }

        return result;
    }
}
