/*
 * Draws one step of the tutorial overlay from a GuideItem in WindowData: an optional message
 * bubble, plus a hand pointer that Update keeps over the step's target every frame. The target is
 * a named component inside a named panel under the UI root, or this window's OK button when no
 * component is named. Clicking the target ends the step through GuideProxy.
 */
using UnityEngine;

public class GuidePanel : BaseWindow
{
    public Transform Texture_Tip;
    public UILabel Label_Msg;
    public Transform Sprite_Hand;
    public UIButton Btn_OK;
    Transform TargetTransform;

    public override void InitWindowOnAwake()
    {
        this.windowID = WindowID.WindowID_GuidePanel;
        base.InitWindowOnAwake();
        this.openinfo.showMode = UIWindowShowMode.DoNothing;
        this.openinfo.windowType = UIWindowType.PopUp;
		this.openinfo.sound = UISound.None;
    }

    public override void ResetWindow()
    {
        base.ResetWindow();
        RefreshWindowData();
    }

    public override void RefreshWindowData()
    {
        Texture_Tip.gameObject.SetActive(false);
        Sprite_Hand.gameObject.SetActive(false);
        GuideItem guideItem = this.WindowData as GuideItem;
        // The message is shown only when m_Msg is not the empty string.
        if (!string.Empty.Equals(guideItem.m_Msg))
        {
            Label_Msg.text = guideItem.m_Msg;
            Texture_Tip.gameObject.SetActive(true);
            Btn_OK.gameObject.SetActive(true);
        }
        // The bubble's y is a base of 217 plus offVec[2]; offVec[0] and offVec[1] offset the hand
        // from the target in Update.
        Texture_Tip.localPosition = new Vector3(Texture_Tip.localPosition.x, 217+guideItem.offVec[2], 0);

        if (!string.Empty.Equals(guideItem.m_CompName))
        {
            Btn_OK.gameObject.SetActive(false);
            Transform panel = GlobalFunctions.FindChildTransform(GlobalFunctions.GetUIRoot(), guideItem.m_PanelName);
            // If the panel is not found, the method returns with the hand hidden, no click hooked
            // and the window not raised.
            if (panel == null)
            {
                return;
            }
            Sprite_Hand.gameObject.SetActive(true);
            TargetTransform = GlobalFunctions.FindChildTransform(panel, guideItem.m_CompName);
        }
        else
        {
            Sprite_Hand.gameObject.SetActive(true);
            TargetTransform = this.Btn_OK.transform;
        }
        // Removing before adding keeps a single subscription when this runs again through
        // ResetWindow.
        UIEventListener.Get(TargetTransform.gameObject).onClick -= OnTargetClick;
        UIEventListener.Get(TargetTransform.gameObject).onClick += OnTargetClick;
        UIController.GetInstance().TopupWindow(this.windowID);
    }

    // A click on the step's target (or on Btn_OK) ends the step's item.
    void OnTargetClick(GameObject go)
    {
        UIEventListener.Get(go).onClick -= OnTargetClick;
        GlobalFunctions.GetProxy<GuideProxy>().OnGuideItemEnd();
    }

    void Update()
    {
        GuideItem guideItem = this.WindowData as GuideItem;
        // A destroyed window keeps running until the end of the frame, with its data already cleared.
        if (TargetTransform != null && guideItem != null)
        {
            Sprite_Hand.position = new Vector3(TargetTransform.transform.position.x + guideItem.offVec[0], TargetTransform.transform.position.y + guideItem.offVec[1], 0);
        }
    }
}
