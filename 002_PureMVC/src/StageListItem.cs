/*
 * Displays one level entry in a stage list. SetData fills the icon, index, stars, reward box and a
 * friend's result from LevelDataProxy. It returns true when this level should be focused: either
 * it is the current level or it matches GlobalVariables.CurChooseStageId. Clicking a lit entry
 * either claims the box with message 1025 or opens the preparation panel.
 */
using UnityEngine;

public class StageListItem : MonoBehaviour
{

    public UISprite StageIcon;

    public Transform IsCurrrent;

    public Transform Friend;

    public UILabel LabelName;

    public UILabel LabelStar;

    public UISprite headicon;

    public StarComponent star;

    public UILabel LabelIndex;

    public UISprite Box;
	public LevelData Data { get; private set; }

    private LevelPassInfo info;

    public bool SetData(int index, LevelData levelData)
    {
        Data = levelData;

        IsCurrrent.gameObject.SetActive(false);
        LabelIndex.text = index.ToString();
        StageIcon.spriteName = levelData.stageIcon;
        LevelDataProxy proxy = GlobalFunctions.GetProxy<LevelDataProxy>();
        info = proxy.GetLevelPassDataById(Data.levelId);
        if (info != null)
        {
            // Pass info with 0 stars marks the current level, which is lit and flagged. More stars
            // light it without the flag, and a negative count leaves it black.
            if(info.star == 0)
            {
                StageIcon.color = UnityEngine.Color.white;
                IsCurrrent.gameObject.SetActive(true);
            }else
            {
                StageIcon.color = info.star > 0 ? UnityEngine.Color.white : UnityEngine.Color.black;
            }
            star.setStar(info.star);
            Box.gameObject.SetActive(info.GetIsGd);
        }
        else
        {
            StageIcon.color = UnityEngine.Color.black;
            star.setStar(0);
            Box.gameObject.SetActive(false);
        }

        FriendPassInfo friendinfo = proxy.GetFriendPassInfo(Data.levelId);
        // A friend's result is shown only when this is not the current level.
        if (friendinfo != null && !IsCurrrent.gameObject.activeSelf)
        {
            Friend.gameObject.SetActive(true);
            headicon.spriteName = friendinfo.icon;
            LabelName.text = friendinfo.name;
            LabelStar.text = friendinfo.starts.ToString();
        }
        else
        {
            Friend.gameObject.SetActive(false);
        }

        // Reads the flag SetData just set, so the current level is reported for focus.
        return IsCurrrent.gameObject.activeSelf || GlobalVariables.CurChooseStageId == Data.levelId;
    }

    private void OnClick()
    {
        // The black tint doubles as the locked flag, so entries without pass info, or with
        // negative stars, ignore clicks.
        if (StageIcon.color == UnityEngine.Color.black)
        {
            return;
        }
        // A click with the box showing hides it and sends the claim instead of opening the panel;
        // the next click opens the panel.
        if (Box.gameObject.activeSelf)
        {
            Box.gameObject.SetActive(false);
            GlobalFunctions.SendMsg("1025", Data.levelId);
        }else
        {
            GlobalFunctions.OpenPanel(WindowID.WindowID_AdventurePreparePanel, Data.levelId,false);
        }
    }

}
