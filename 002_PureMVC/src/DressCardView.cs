/*
 * Fills a card slot from CardData or returns it to an empty look. SetDress and Clear each set the
 * back sprite, the title alpha and the content visibility, so either one fully switches the state;
 * Clear leaves the icon and name text as they were.
 */
using UnityEngine;

public class DressCardView : MonoBehaviour {



    public UISprite backBord;
    public UISprite title;
    public UISprite content;


    public UISprite CardSprite;
    public UILabel LabelName;

    public void SetDress(CardData data)
    {
        
        content.gameObject.SetActive(true);
        backBord.spriteName = "card_1";
        title.alpha = 1f;
        content.spriteName = EnumHandler.GetDescription(typeof(CardQuality), data.quality.ToString());
        CardSprite.spriteName = data.cardIcon;
        LabelName.text = data.cardName;
    }
    public void Clear()
    {
        title.alpha = 0.7f;
        backBord.spriteName = "selcard_btn_drawcard";
        content.gameObject.SetActive(false);
    }
}
