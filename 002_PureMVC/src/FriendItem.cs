/*
 * Draws one friend in a recycled list row and binds its icon, remove and get/give buttons.
 * UpItem(list, index) stores the list and slot index, and the parameterless UpItem redraws from
 * them or hides the row when the slot is empty. The get/give state is chosen from the friend's
 * power and GetIsgive. That state decides whether Btn_Get is enabled, which tip sprite shows and
 * the mode short sent in the "7013" request.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySocket;

public class FriendItem : MonoBehaviour
{
	public UISprite Sprite_Dw;

	public UISprite Sprite_Icon;

	public UILabel Label_Lv;

	public UILabel Label_Name;

	public UILabel Label_Points;

	public UIButton Btn_Remove;

	public UIButton Btn_Get;

	public UISprite Sprite_Tip;

	public UISprite Sprite_heart;

	private List<FriendData> mList;

	private int mIndex;

	private FriendData mInfo
	{
		get
		{
			return this.GetItemByList(this.mList, this.mIndex);
		}
	}

	public void UpdateItem(FriendData data)
	{
		// The rank sprite name is built from rindex. For example, rindex 3 gives
		// "ranking_icon_g3".
		this.Sprite_Dw.spriteName = "ranking_icon_g" + data.rindex;
		this.Sprite_Icon.spriteName = data.icon;
		this.Label_Lv.text = "Lv." + data.lv;
		this.Label_Name.text = data.name;
		this.Label_Points.text = data.points.ToString();
		long id = data.Id;
		UIEventListener.Get(this.Sprite_Icon.gameObject).onClick = delegate(GameObject obj)
		{
			GlobalFunctions.SendMsg("7019", id);
		};
		EventDelegate.Set(this.Btn_Remove.onClick, delegate
		{
			string publicText = GlobalFunctions.GetPublicText(7029);
			// The text with id 7029 is formatted with the friend's name. The callback sends "7011"
			// with the Id without reading its bool argument.
			GlobalFunctions.ShowAffPanel(string.Format(publicText, data.name), delegate(bool b)
			{
				GlobalFunctions.SendMsg("7011", id);
			}, null);
		});
		// The default is the disabled state: the button is off, there is no tip and the heart is
		// gray. Type 0 is sent if neither branch below applies.
		this.Btn_Get.isEnabled = false;
		this.Sprite_Tip.gameObject.SetActive(false);
		this.Sprite_heart.color = Color.gray;
		short type = 0;
		// Power takes priority. A friend with power > 0 and GetIsgive set gets type 1 (gain), not
		// type 2 (pay).
		if (data.power > 0)
		{
			this.Btn_Get.isEnabled = true;
			this.Sprite_Tip.gameObject.SetActive(true);
			this.Sprite_Tip.spriteName = "friend_icon_gain";
			this.Sprite_heart.color = Color.white;
			type = 1;
		}
		else if (data.GetIsgive)
		{
			this.Btn_Get.isEnabled = true;
			this.Sprite_Tip.gameObject.SetActive(true);
			this.Sprite_Tip.spriteName = "friend_icon_pay";
			this.Sprite_heart.color = Color.white;
			type = 2;
		}
		EventDelegate.Set(this.Btn_Get.onClick, delegate
		{
			ByteArray data2 = new ByteArray();
			// The payload layout is mode, count and Ids, the same layout
			// FriendPageOne.SendGetOrGive uses for many friends. Here the count is always 1.
			EnCodeMsg.EncodeShort(data2, type);
			EnCodeMsg.EncodeShort(data2, 1);
			EnCodeMsg.EncodeLong(data2, id);
			GlobalFunctions.SendByteArrayMsg("7013", data2);
		});
	}

	public void UpItem(List<FriendData> list, int index)
	{
		this.mList = list;
		this.mIndex = index;
		this.UpItem();
	}

	public void UpItem()
	{
		FriendData mInfo = this.mInfo;
		if (mInfo == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		base.gameObject.SetActive(true);
		UIWrapContent uIWrapContent = NGUITools.FindInParents<UIWrapContent>(base.gameObject);
		if (uIWrapContent != null && this.mList != null)
		{
			// The wrap's lower bound is minus half the entry count, rounded up. For example, 7
			// entries give -4.
			uIWrapContent.minIndex = -Mathf.CeilToInt((float)this.mList.Count / 2f);
		}
		UIGrid componentInParent = base.GetComponentInParent<UIGrid>();
		if (componentInParent != null)
		{
			componentInParent.repositionNow = true;
		}
		this.UpdateItem(this.mInfo);
	}

	private FriendData GetItemByList(List<FriendData> list, int index)
	{
		FriendData result = null;
		if (list == null)
		{
			return null;
		}
		if (list.Count > index)
		{
			result = list[index];
		}
		return result;
	}
}
