/*
 * Displays one zone entry on a map. SetData marks it open when its zone id is not above
 * CurrentStageId / 100, e.g. stage 305 opens zones up to 3, and uses the icon with an _s suffix
 * for closed zones. It also shows the stars earned out of three per level. The GameObject is
 * renamed to the zone id, which OnClick parses back to open the stage list for an open zone.
 */
using UnityEngine;

public class StageZoneItem : MonoBehaviour
{

    public UISprite zoneSprite;

    public UILabel zoneName;

    public UILabel zoneStar;

    private bool isOpen;

    public void SetData(LevelZoneConfig levelZoneConfig)
    {
        LevelDataProxy proxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        int zid = proxy.CurrentStageId / 100;
        gameObject.name = levelZoneConfig.zoneId.ToString();
        if (levelZoneConfig.zoneId <= zid)
        {
            isOpen = true;
            zoneSprite.spriteName = levelZoneConfig.zoneIcon;
        }
        else
        {
            isOpen = false;
            zoneSprite.spriteName = levelZoneConfig.zoneIcon + "_s";
        }
        zoneName.text = levelZoneConfig.zoneName;
        // The maximum counts three stars for every level in the zone, e.g. 10 levels give 30.
        zoneStar.text = string.Format("{0}/{1}",proxy.GetStarByZone(levelZoneConfig.zoneId), proxy.GetLevelDataListByZone(levelZoneConfig.zoneId).Count*3);
    }

    private void OnClick()
    {
        if (isOpen)
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_UI_StageListPanel, int.Parse(name), false);
        }
    }
}
