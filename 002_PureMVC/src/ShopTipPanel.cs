/*
 * Places a small tooltip for a shop entry beside a screen point. RefreshWindowData reads a
 * ShopTipPanelData from WindowData and fills the title and icons from the shop and item proxies:
 * one row per pack member for item type 5, otherwise one row. It then shows the arrow that matches
 * direction and offsets the content so the tip sits beside the pivot. Update hides the window
 * while the left mouse button is held.
 */
using UnityEngine;

public class ShopTipPanel : BaseWindow
{
    public UISprite content;
    public UIGrid itemGrid;
    public Transform rightArrow;
    public Transform leftArrow;
    public Transform bottomArrow;
    public Transform topArrow;

    public ShopTipItem Item;

    public UILabel LabelTitle;

    protected int TipWidth { get; set; }
    protected int TipHeight { get; set; }

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_ShopTipPanel;
        base.InitWindowOnAwake();
        openinfo.windowType = UIWindowType.PopUp;
        openinfo.showMode = UIWindowShowMode.DoNothing;
    }

    public override void RefreshWindowData()
    {
        // These are the base size. The height is widened for packs and used in the offsets below.
        TipWidth = 250;
        TipHeight = 110;

        // The as-cast yields null for any other WindowData type, and the next line then throws.
        ShopTipPanelData data = WindowData as ShopTipPanelData;
        ShopData sd = GlobalFunctions.GetProxy<ShopProxy>().GetShopData(data.shopid);
        ItemProxy itemProxy = GlobalFunctions.GetProxy<ItemProxy>();
        ItemData it = itemProxy.GetData(sd.itemId);

        LabelTitle.text = it.name;

        // Direction codes: 1 shows the right arrow, 2 the left, 3 the bottom and 4 the top. Any
        // other value shows no arrow and applies no offset.
        leftArrow.gameObject.SetActive(data.direction == 2);
        rightArrow.gameObject.SetActive(data.direction == 1);
        topArrow.gameObject.SetActive(data.direction == 4);
        bottomArrow.gameObject.SetActive(data.direction == 3);

        // For a pack, each row of GoodsTeam is an item id and a count. Row 0 fills the template
        // Item, and the remaining rows are cloned into itemGrid.
        if (it.itemtype == 5)
        {
            ItemData item = null;
            float[,] t = it.GoodsTeam;
            item = itemProxy.GetData((int)t[0,0]);
            Item.ItemIcon.spriteName = item.iconSmall;
            Item.LabelNum.text = string.Format("×{0}", t[0,1]);

               for (int i = 1; i < t.GetLength(0); i++)
               {
                   item = itemProxy.GetData((int)t[i,0]);
                   GameObject go = NGUITools.AddChild(itemGrid.gameObject, Item.gameObject);

                   ShopTipItem sti = go.GetComponent<ShopTipItem>();
                   sti.ItemIcon.spriteName = item.iconSmall;
                   sti.LabelNum.text = string.Format("×{0}", t[i,1]);
               }

            itemGrid.repositionNow = true;

            // Each extra row adds 40; a 3-row pack gives 110 + 40 × 2 = 190. For a non-pack item
            // the content height is left as it was.
            content.height = TipHeight + 40 * (t.GetLength(0) - 1);
        }
        else
        {
            Item.ItemIcon.spriteName = it.iconSmall;
            Item.LabelNum.text = string.Format("×{0}", sd.itemNum);
        }

        // The pivot is converted into UIRoot local space, the space the content's localPosition
        // uses.
        Vector3 depPos = GlobalFunctions.GetUIRoot().InverseTransformPoint(data.pivotPos);
        if (data.direction == 1)
        {
            // The tip sits left of the pivot, and both it and the arrow are centred vertically.
            // With a height of 110, y rises by 55 and the arrow sits at -55.
            depPos.x -= TipWidth * 0.5f;
            depPos.y += (content.height * 0.5f);
            rightArrow.localPosition = new Vector3(rightArrow.localPosition.x, -content.height * 0.5f, 0);
        }
        else if (data.direction == 2)
        {
            depPos.x += TipWidth * 0.5f;
            depPos.y += (content.height * 0.5f);
            leftArrow.localPosition = new Vector3(leftArrow.localPosition.x, -content.height * 0.5f, 0);
        }
        else if (data.direction == 3)
        {
            // Lifts the content by its full height plus 20 so it sits above the pivot, and places
            // the arrow just under its bottom edge.
            depPos.y += content.height + 20;
            bottomArrow.localPosition = new Vector3(bottomArrow.localPosition.x, -content.height-6, 0);
        }
        else if (data.direction == 4)
        {
            depPos.y -= 20;
        }

        content.transform.localPosition = depPos;
    }

    void Update()
    {
        // GetMouseButton is true on every frame the button is held, so any press closes the tip,
        // including a press on the tip itself.
        if (Input.GetMouseButton(0))
        {
            UIController.GetInstance().HideWindow(windowID);
        }
    }
}

public class ShopTipPanelData
{
    /// <summary>
    /// A world-space point, converted to UIRoot space when the panel positions itself.
    /// </summary>
    public Vector3 pivotPos;
    public int direction;
    public int shopid;
}
