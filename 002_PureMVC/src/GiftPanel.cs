/*
 * Shows a purchasable gift popup built from a GiftPanelInfo passed as WindowData. It fills title,
 * description, price and image from GiftProxy and ItemProxy. Both buttons go through one handler
 * that closes the panel, then either runs the caller's callback or sends a payment notification.
 */
using UnityEngine;

public class GiftPanelInfo
{
	public int id;
	/// <summary>
	/// Invoked only for the close button, after the panel has been closed.
	/// </summary>
	public System.Action action;
}

public class GiftPanel : BaseWindow
{
	public UIButton Btn_Close;
	public UIButton BtnBuy;
	public UILabel LabelPrice02;
	public UILabel LabelPrice;
	public Transform SpriteSwitch;
	public UILabel LabelTitleName;
	public TextureComponent SpriteGift;

	GiftPanelInfo info;

	public override void InitWindowOnAwake ()
	{
		this.windowID = WindowID.WindowID_GiftPanel;
		base.InitWindowOnAwake ();
		this.openinfo.windowType = UIWindowType.PopUp;
	}

	public override void RefreshWindowData ()
	{
		base.RefreshWindowData ();
		info = (GiftPanelInfo)WindowData;

		var data = GlobalFunctions.GetProxy<GiftProxy> ().GetData (info.id);
		DCEvent.onEvent (string.Format ("弹出{0}", data.name));

		var idata = GlobalFunctions.GetProxy<ItemProxy> ().GetData (data.propId);

		LabelTitleName.text = data.name;
		LabelPrice02.text = data.info;
		// The item's money value is divided by 10, so 60 becomes "6元".
		LabelPrice.text = string.Format ("{0}元", idata.money / 10f);

		// GameState 0 shows the price label and 1 shows SpriteSwitch; any other value hides both.
		LabelPrice.gameObject.SetActive (GlobalVariables.GameState == 0);
		SpriteSwitch.gameObject.SetActive (GlobalVariables.GameState == 1);

		SpriteGift.setTexture (string.Format ("photo/{0}.jpg", data.icon2), TextureWrapMode.Clamp);

		EventDelegate.Set (Btn_Close.onClick, Btnhandler);
		EventDelegate.Set (BtnBuy.onClick, Btnhandler);
	}

	void Btnhandler ()
	{
		// Buttons are told apart by GameObject name, so renaming either object stops its case from
		// matching.
		switch (UIButton.current.name) {
		case "Btn_Close":

			GlobalFunctions.ClosePanel (windowID);
			if (info.action != null) {
				info.action ();
			}
			break;
		case "BtnBuy":
			var data = GlobalFunctions.GetProxy<GiftProxy> ().GetData (info.id);
			DCEvent.onEvent (string.Format ("点击购买{0}", data.name));
			GlobalFunctions.ClosePanel (windowID);
			
			GlobalFunctions.SendNotification ("ANYSDK_PAY", data.payid);
			
			break;
		}
	}
}
