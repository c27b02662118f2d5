/*
 * Shows the pre-fight screen for one arena mode, where the window data picks gold (1) or diamond
 * (any other value). It fills in the cost, the win and attempt counters, the player's models and
 * the name and level. It then syncs the grid of purchasable items with ItemProxy.GetOpenItem by
 * reusing existing grid children by index and adding new ones as needed. Each grid child is
 * renamed to its item id, which is how UpdateItemCount later finds the right entry to update.
 */
using System.Collections.Generic;
using DG.Tweening;

public class AthleticsPreparePanel : BaseWindow 
{
    /// <summary>
    /// 竞技胜利场数
    /// </summary>
    public UILabel ctrl_LabelPoint;
    public UILabel ctrl_LabelPoint2;

    public UIAnimationObject ctrl_Model_Mount;
    public UIAnimationObject ctrl_Model_Role;
    public UIAnimationObject ctrl_Model_Pet;
    public UIButton SpriteQc; 
    public UIButton SpriteTx;
    public UIButton SpriteHb;
    public UIButton ctrl_ButtonGo;

    public UISprite ctrl_ResType;
    public UILabel ctrl_LabelCost;
    public UILabel ctrl_LabelRoleName2;
    public UILabel ctrl_LabelRoleLv2;
    public UIGrid Grid_List;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_AthleticsPreparePanel;
        base.InitWindowOnAwake();
        this.openinfo.windowType = UIWindowType.Normal;
        this.openinfo.showMode = UIWindowShowMode.HideOther;
        this.openinfo.topBarMode = UITopBarMode.NeedButNoHeart;
        this.openinfo.backgroundType = UIWindowBackground.Athletics_Bg;
    }

    /// <summary>
    /// Finds the grid entry by its object name, which RefreshWindowData sets to the item id. Ids
    /// with no matching child are ignored.
    /// </summary>
    public void UpdateItemCount(int id, int count)
    {
        UnityEngine.Transform tran = Grid_List.transform.FindChild(id.ToString());
        if (tran != null)
        {
            tran.GetComponent<StageBuyItemComponent>().UpdateItemCount(count);
        }
    }

    public override void RefreshWindowData()
    {
        RoleData role = GlobalFunctions.GetRoleData();
        // WindowData must be a boxed short for this unboxing to succeed.
        short pkType = (short)WindowData;
        if (pkType == 1)//金币竞技场
        {
            ctrl_ResType.spriteName = EnumHandler.GetDescription(ResEnum.Gold);
            ctrl_LabelCost.text = GlobalFunctions.GetPublicValue(63).ToString();
            ctrl_LabelPoint.text = role.athleticsGoldVictoryTimes.ToString();
            ctrl_LabelPoint2.text = role.athleticsGoldTimes.ToString();            
        }
        else
        {
            ctrl_ResType.spriteName = EnumHandler.GetDescription(ResEnum.Diamond);
            ctrl_LabelCost.text = GlobalFunctions.GetPublicValue(64).ToString();
            ctrl_LabelPoint.text = role.athleticsDiamondVictoryTimes.ToString();
            ctrl_LabelPoint2.text = role.athleticsDiamondTimes.ToString();
        }
        ctrl_Model_Role.LoadHeroModel(role);
        ctrl_Model_Pet.LoadCardModel(role.petCardId, null);
        ctrl_Model_Mount.LoadCardModel(role.mountCardId, null);

        // Name and level come from the LeaderData looked up by role id, not from RoleData itself.
        LeaderData data = GlobalFunctions.GetProxy<RoleProxy>().GetData(role.roleId);
        ctrl_LabelRoleName2.text = data.name;
        ctrl_LabelRoleLv2.text = string.Format("Lv.{0}", data.Lv);

        ItemProxy proxy = GlobalFunctions.GetProxy<ItemProxy>();
        List<ItemData> openItem = proxy.GetOpenItem();//显示在战前准备界面的道具ID
        UnityEngine.GameObject clone = null;
        int childCount = Grid_List.transform.childCount;
        // Grid children are matched to items by position. Indexes below the current child count
        // reuse an existing child, and higher indexes clone the last GameObject handled into a new
        // child of the grid.
        for (int i = 0; i < openItem.Count; ++i)
        {
            ItemData temp = openItem[i];
            // These two item ids are skipped, so no grid entry is set for them.
            if (temp.id == 50105 || temp.id == 50106)//大元素药水,小元素药水
            {
                continue;
            }

            if (i < childCount)
            {
                clone = Grid_List.transform.GetChild(i).gameObject;
            }
            else
            {
                clone = NGUITools.AddChild(Grid_List.gameObject, clone);
            }           
            clone.name = openItem[i].id.ToString();       
            clone.GetComponent<StageBuyItemComponent>().SetData(openItem[i]);
        }
        // Asks the UIGrid to lay out its children again, which picks up any children that were
        // just added.
        Grid_List.repositionNow = true;
    }
}
