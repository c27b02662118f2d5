/*
 * Detail popup for one ranking entry. WindowData is an object[]: [0] a RankItemInfo, [1] a bool
 * isFriend, and [2] a long player id when isFriend is true. Refresh fills the rank group from
 * RankProxy by grade, the name and level, and the three cards. It also loads role, mount and pet
 * models on the panel's sorting layer. Btn_Add is visible only for friends and sends message
 * "7007".
 */
using UnityEngine;
using UnitySocket;

public class RankDetailPanel : BaseWindow {
	public UISprite SprGroup;
	public UILabel LabelGroup;
	public UILabel LabelName;
	public CardDisplay mountCard;
	public CardDisplay skillCard;
	public CardDisplay petCard;
	public UIButton BtnClose;
	
	public UIAnimationObject RoldeModel;
	public UIAnimationObject MountModel;
	public UIAnimationObject PetModel;

    public UIButton Btn_Add;

	public RankDetailPanel()
    {

	}

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_RankDetailPanel;
		
		base.InitWindowOnAwake ();
        openinfo.windowType = UIWindowType.PopUp;
        openinfo.showMode = UIWindowShowMode.DoNothing;
	}

	public override void RefreshWindowData()
    {
        // The depth is raised by one on each refresh, so the popup sits above the panel it opened
        // from.
        transform.GetComponent<UIPanel>().depth = transform.GetComponent<UIPanel>().depth + 1;
        EventDelegate.Add(BtnClose.onClick, BtnHandler);
        object[] os = (object[])WindowData;
        RankItemInfo d = os[0] as RankItemInfo;
        bool isFriend = (bool)os[1];
        Btn_Add.gameObject.SetActive(isFriend);

		RankData rank = GlobalFunctions.GetProxy<RankProxy> ().GetRankData (d.grade);
		SprGroup.spriteName = rank.Ranking_Icon;
		LabelGroup.text = rank.Rank_Name;
		// Example: name "Player" at level 12 shows "Player(Lv.12)".
		LabelName.text = string.Format ("{0}(Lv.{1})", d.name, d.lv);
		mountCard.SetTotalData (d.mountCardId);
		skillCard.SetTotalData (d.skillCardId);
		petCard.SetTotalData (d.petCardId);
		
		// The panel's sorting layer name is passed to all three model loads so the models share
		// the panel's layer.
		string special = GetComponent<UIPanel>().sortingLayerName;
		var roleProxy = GlobalFunctions.GetProxy<RoleProxy>();
		// Each pendant string is resolved from the role id, the equipped item id and the skill
		// card id, and all four go into LoadRoleModel together.
		string clothesStr = roleProxy.GetItemStrByRoleId(ITEM_EFFECT_TYPE.CLOTHES_PENDANT,d.roleId,d.clothes,d.skillCardId);
		string headStr = roleProxy.GetItemStrByRoleId(ITEM_EFFECT_TYPE.HEAD_PENDANT,d.roleId,d.head,d.skillCardId);
		string handStr = roleProxy.GetItemStrByRoleId(ITEM_EFFECT_TYPE.HAND_PENDANT,d.roleId,d.hand,d.skillCardId);
		string footStr = roleProxy.GetItemStrByRoleId(ITEM_EFFECT_TYPE.FOOT_PENDANT,d.roleId,d.foot,d.skillCardId);
		RoldeModel.LoadRoleModel(clothesStr,headStr,handStr,footStr,d.skillCardId,special);
		MountModel.LoadCardModel(d.mountCardId,special);
		PetModel.LoadCardModel(d.petCardId,special);

        // os[2] is read only for friends, so a two-element array works for non-friends; id then
        // stays 0 while Btn_Add is hidden.
        long id = 0;
        if (isFriend)
        {
            id = (long)os[2];
        }
        // Set replaces any earlier click handler, so the button sends only this refresh's id. The
        // message body is a short 1 followed by the long id.
        EventDelegate.Set(Btn_Add.onClick, () =>
        {
            ByteArray ba = new ByteArray();
            EnCodeMsg.EncodeShort(ba, (short)1);
            EnCodeMsg.EncodeLong(ba, id);
            GlobalFunctions.SendByteArrayMsg("7007", ba);
        });
	}

	private void BtnHandler()
	{
		UIController.GetInstance ().HideWindow (windowID);
	}

}
