/*
 * Holds the icon sprite and count label for one item in a shop tip; it has no behaviour of its
 * own.
 */
using UnityEngine;

public class ShopTipItem : MonoBehaviour
{

    public UISprite ItemIcon;

    public UILabel LabelNum;
}
