/*
 * Draws one selectable leader row from its LeaderData config. It first resets the row, then asks
 * RoleProxy whether a leader of this jobType is owned. An owned leader shows its level, a selected
 * marker or select button, and its current config's description. The icon sends "1019" and select
 * opens the level-up panel. An unowned leader is drawn by config.unlock. Mode 2 buys with diamonds
 * via "1017". Mode 4 pays through an "ANYSDK_PAY" notification with payId. Mode 5 adds nothing.
 * Any other value shows the unlock description and a button to the level-up panel. A positive
 * isnew switches an unowned row to the third background.
 */
using UnityEngine;

public class RoleItem : MonoBehaviour
{
	public UISprite Sprite_Icon;

	public UILabel LabelDesc;

	public UILabel LabelName;

	public UILabel LabelLv;

	public UISprite SpriteSelect;

	public UIButton BtnSelect;

	public UIButton BtnBuy;

	public UILabel LabelGold;

	public UISprite SpriteUnLock;

	public UILabel LabelUnLock;

	public UIButton Btnlock;

	public UISprite RoleItem_bg01;

	public UISprite RoleItem_bg02;

	public UISprite RoleItem_bg03;

	public UILabel LabelBox;

	public void UpdateInfo(LeaderData config)
	{
		this.Sprite_Icon.spriteName = config.icon;
		this.LabelDesc.text = config.text;
		this.LabelName.text = config.name;
		this.LabelLv.gameObject.SetActive(false);
		this.SpriteSelect.gameObject.SetActive(false);
		this.BtnBuy.gameObject.SetActive(false);
		this.SpriteUnLock.gameObject.SetActive(false);
		// jobType is captured by the click handlers below, so each handler sends this row's job
		// type.
		short jobType = (short)config.jobType;
		RoleProxy proxy = GlobalFunctions.GetProxy<RoleProxy>();
		LeaderS2cData leaderByJobType = proxy.GetLeaderByJobType(jobType);
		// The first background is the default. Unlock mode 4 and isnew change it below, but only
		// for unowned leaders.
		this.RoleItem_bg01.gameObject.SetActive(true);
		this.RoleItem_bg02.gameObject.SetActive(false);
		this.RoleItem_bg03.gameObject.SetActive(false);
		if (leaderByJobType != null)
		{
			this.LabelLv.gameObject.SetActive(true);
			this.LabelLv.text = "Lv." + leaderByJobType.lv;
			if (leaderByJobType.GetIsChose)
			{
				this.SpriteSelect.gameObject.SetActive(true);
				this.BtnSelect.gameObject.SetActive(false);
			}
			else
			{
				this.BtnSelect.gameObject.SetActive(true);
			}
			// An owned leader's description comes from the config with its own configId, which may
			// differ from the config this row was drawn from.
			LeaderData data = proxy.GetData(leaderByJobType.configId);
			if (data != null)
			{
				this.LabelDesc.text = data.text;
			}
			UIEventListener.Get(this.Sprite_Icon.gameObject).onClick = delegate(GameObject obj)
			{
				GlobalFunctions.SendMsg("1019", jobType);
			};
			EventDelegate.Set(this.BtnSelect.onClick, delegate
			{
				GlobalFunctions.OpenPanel(WindowID.WindowID_RoleUpLvPanel, leaderByJobType.configId, false);
			});
		}
		else
		{
			if (config.unlock == 2)
			{
				this.BtnBuy.gameObject.SetActive(true);
				// The price is the public value with id 32, cast to int and shown on the buy
				// label.
				int zsvalue = (int)GlobalFunctions.GetPublicValue(32);
				this.LabelGold.text = zsvalue.ToString();
				EventDelegate.Set(this.BtnBuy.onClick, delegate
				{
					// The buy button checks the player's diamonds before confirming and shows the
					// shortage tip instead if they are not enough. The icon handler below skips
					// this check.
					if (GlobalFunctions.GetRoleData().diamond < zsvalue)
					{
						GlobalFunctions.PopResUnenoughTip(2, 0, null, true);
						return;
					}
					string text = GlobalFunctions.GetPublicText(7030);
					text = string.Format(text, zsvalue);
					GlobalFunctions.ShowAffPanel(text, delegate(bool bo)
					{
						GlobalFunctions.SendMsg("1017", jobType);
					}, null);
				});
				UIEventListener.Get(this.Sprite_Icon.gameObject).onClick = delegate(GameObject obj)
				{
					string text = GlobalFunctions.GetPublicText(7030);
					text = string.Format(text, zsvalue);
					GlobalFunctions.ShowAffPanel(text, delegate(bool bo)
					{
						GlobalFunctions.SendMsg("1017", jobType);
					}, null);
				};
			}
			else if (config.unlock == 4)
			{
				this.BtnBuy.gameObject.SetActive(true);
				// The SpriteRes child of the buy button is hidden in this mode, and the label
				// shows config.Unlockunm instead.
				this.BtnBuy.transform.FindChild("SpriteRes").gameObject.SetActive(false);
				this.LabelGold.text = string.Format("￥{0} ", config.Unlockunm);
				EventDelegate.Set(this.BtnBuy.onClick, delegate
				{
					string text = GlobalFunctions.GetPublicText(7055);
					text = string.Format(text, config.Unlockunm);
					GlobalFunctions.ShowAffPanel(text, delegate(bool bo)
					{
						// Confirming sends the notification with payId rather than a server
						// message.
						GlobalFunctions.SendNotification("ANYSDK_PAY", config.payId);
					}, null);
				});
				UIEventListener.Get(this.Sprite_Icon.gameObject).onClick = delegate(GameObject obj)
				{
					string text = GlobalFunctions.GetPublicText(7055);
					text = string.Format(text, config.Unlockunm);
					GlobalFunctions.ShowAffPanel(text, delegate(bool bo)
					{
						GlobalFunctions.SendNotification("ANYSDK_PAY", config.payId);
					}, null);
				};
				this.LabelBox.text = config.UnlockDes;
				this.RoleItem_bg01.gameObject.SetActive(false);
				this.RoleItem_bg02.gameObject.SetActive(true);
				this.RoleItem_bg03.gameObject.SetActive(false);
			}
			else if (config.unlock != 5)
			{
				this.SpriteUnLock.gameObject.SetActive(true);
				this.LabelUnLock.text = config.UnlockDes;
				EventDelegate.Set(this.Btnlock.onClick, delegate
				{
					GlobalFunctions.OpenPanel(WindowID.WindowID_RoleUpLvPanel, config.Id, false);
				});
			}
			// This runs after the unlock branches, so for a new leader it overrides the second
			// background set by mode 4.
			if (config.isnew > 0)
			{
				this.RoleItem_bg01.gameObject.SetActive(false);
				this.RoleItem_bg02.gameObject.SetActive(false);
				this.RoleItem_bg03.gameObject.SetActive(true);
			}
		}
	}
}
