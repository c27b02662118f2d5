/*
 * Displays one entry of a fashion shop list. The owner calls SetData with the shop entry and
 * whether it is owned and worn, and hooks buyDelegate and clickDelegate. The buy button and a
 * click on the item call them with this item, leaving purchase and selection logic to the owner.
 */
using UnityEngine;

public class FashionShopItem : MonoBehaviour {
    public delegate void BuyDelegate(FashionShopItem item);

    public delegate void ClickDelegate(FashionShopItem item);

    public UISprite SprType;

    public UILabel LabelPrice;

    public Transform Dress;
    public UISprite Icon;
    public UIButton BuyButton;
    public Transform decorate;
    public UILabel LabelType;

    public UILabel LabelPrice1;
    public Transform selected;

    [HideInInspector]
    public BuyDelegate buyDelegate;

    [HideInInspector]
    public ClickDelegate clickDelegate;

    private bool own = false;

    public FashionShopData data { get; private set; }

    /// <summary>
    /// The setter toggles the decoration and buy button together with the flag: owned hides both,
    /// not owned shows both.
    /// </summary>
    public bool beOwn {
        get
        {
            return own;
        }
        set
        {
            own = value;
            if (own)
            {
                decorate.gameObject.SetActive(false);
                BuyButton.gameObject.SetActive(false);
            }else
            {
                decorate.gameObject.SetActive(true);
                BuyButton.gameObject.SetActive(true);
            }
        }
    }

    public void DoDress(bool value)
    {
        Dress.gameObject.SetActive(value);
    }
    // Use this for initialization
    void Start () {
        // The delegate is read at click time, so it can be assigned after Start.
        EventDelegate.Add(BuyButton.onClick, delegate
        {
            if (buyDelegate != null)
            {
                buyDelegate(this);
            }
        });
    }
	
    public void SetData(FashionShopData fashionShopData,bool _beOwn,bool _beDress)
    {
        data = fashionShopData;
        SprType.spriteName = EnumHandler.GetDescription(typeof(ResEnum), data.currency.ToString());

        GlobalFunctions.SetItemSprite(Icon, GlobalFunctions.GetProxy<ItemProxy>().GetData(data.id));
        DoDress(_beDress);
        // beOwn runs before the sale block, so decorate ends up shown exactly when the entry has a
        // sale type, whether or not it is owned.
        beOwn = _beOwn;
        LabelPrice.text = data.price.ToString();
        if(data.saleType != (int)SaleType.None)
        {
            decorate.gameObject.SetActive(true);
            // SaleOff and Recommended get their own labels; any other non-None sale type gets the
            // third label.
            LabelType.text = data.saleType == (int)SaleType.SaleOff ? Localization.Get("打折") : data.saleType == (int)SaleType.Recommended ? Localization.Get("推荐") : Localization.Get("限时");
            if(data.saleType == (int)SaleType.SaleOff)
            {
                // The [s] markup strikes through the base price so the discount price beside it
                // reads as current.
                LabelPrice.text = string.Format("[s]{0}[/s]",LabelPrice.text);
                LabelPrice1.text = data.discountPrice.ToString();
                LabelPrice1.gameObject.SetActive(true);
            }
        }
        else
        {
            LabelPrice.text = data.price.ToString();
            decorate.gameObject.SetActive(false);
        }
        // Each fill clears the selection highlight.
        DoSelected(false);
    }

    void OnClick()
    {
        if(clickDelegate!=null)
        {
            clickDelegate(this);
        }
    }

    public void DoSelected(bool value)
    {
        selected.gameObject.SetActive(value);
    }
}
