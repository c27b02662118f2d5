/*
 * Lists star reward milestones from LevelDataProxy.GetStarList in a grid. Unreached ones (id at or
 * after the role's nextStartId) come first in ascending order, and passed ones follow. ResetWindow
 * first destroys the grid rows of passed milestones and drops them from dic, so AddItem clones
 * fresh rows for them after the unreached ones are placed. dic maps a config Id to its row and
 * lets unreached rows be reused across resets.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarRewardPanel : BaseWindow
{
    public UIGrid ctrl_Grid;
    public UIButton ctrl_BtnClose;
    public StarRawComponent GridItem1;
    Dictionary<int, GameObject> dic = new Dictionary<int, GameObject>();
    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_StarRewardPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.PopUp;
        openinfo.showMode = UIWindowShowMode.DoNothing;
    }
    public override void RefreshWindowData()
    {
        GridItem1.gameObject.SetActive(false);
        EventDelegate.Set(ctrl_BtnClose.onClick, () => { GlobalFunctions.ClosePanel(WindowID.WindowID_StarRewardPanel); });
        ResetWindow();
        base.RefreshWindowData();
    }
    public override void ResetWindow()
    {
        //首先获取当前处于进度条上的目标星级
        int id = GlobalFunctions.GetRoleData().nextStartId;
        //获得当前已有的星星个数
        LevelDataProxy proxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        int stars = proxy.GetNowStar;
        //没达到的星级
        List<LevelStartConfig> datas1 = proxy.GetStarList().FindAll(obj =>
        {
            // The target itself counts as unreached. With nextStartId 3 and ids 1 to 5, ids 3, 4
            // and 5 come first, then 1 and 2.
            return id <= obj.Id;
        });

        List<LevelStartConfig> datas2 = proxy.GetStarList().FindAll(obj =>
        {
            return id > obj.Id;
        });

        //隐藏已经达到的
        DesItem(datas2);

        // Only the unreached list is sorted, and the passed list keeps GetStarList's order.
        datas1.Sort((c1, c2) =>
        {
            return c1.Id.CompareTo(c2.Id);
        });

        //显示本应该显示的
        AddItem(datas1, id, stars);

        //显示已达到的
        datas1 = proxy.GetStarList().FindAll(obj =>
        {
            return id > obj.Id;
        });
        // The passed rows were removed from dic above, so these are new clones appended after the
        // others.
        AddItem(datas1, id, stars);
        base.ResetWindow();
    }

    private void AddItem(List<LevelStartConfig> list,int id,int stars)
    {
        foreach (LevelStartConfig item in list)
        {
            GameObject go;
            if (!dic.TryGetValue(item.Id, out go))
            {
                go = NGUITools.AddChild(ctrl_Grid.gameObject, GridItem1.gameObject);
                dic.Add(item.Id, go);
            }
            // The row is named by Id because DesItem matches rows by name and parses that name
            // back into the dic key.
            go.name = item.Id.ToString();
            go.gameObject.SetActive(true);
            go.GetComponent<StarRawComponent>().UpdateItem(stars, id, item);
        }
        ctrl_Grid.repositionNow = true; 
    }

    private void DesItem(List<LevelStartConfig> list)
    {
        // Destroy takes effect at the end of the frame, so the child count and indexes stay stable
        // while this loop runs.
        int count = ctrl_Grid.GetChildList().Count;
        for (int i = 0; i < count; i++)
        {

            Transform tf = ctrl_Grid.GetChild(i);
            if (tf != null && list.Exists(c => { return c.Id.ToString() == tf.name; }))
            {
                tf.gameObject.SetActive(false);
                GameObject.Destroy(tf.gameObject);
                dic.Remove(int.Parse(tf.name));
            }
        }
        ctrl_Grid.repositionNow = true; 
    }
}
