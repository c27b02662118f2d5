/*
 * Shows one pending friend application in a recycled list row and binds its two buttons. Both
 * buttons send "7005" with a mode short, a count short of 1 and the entry's Id: Btn_Hl sends mode
 * 2 and Btn_App sends mode 1. UpItem(list, index) stores the list and slot index, and the
 * parameterless UpItem redraws from them. The row hides itself when the slot has no entry.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySocket;

public class FriendAppItem : MonoBehaviour
{
	public UISprite Sprite_Icon;

	public UILabel Label_Note;

	public UILabel Label_FName;

	public UIButton Btn_Hl;

	public UIButton Btn_App;

	private List<SendAppData> mList;

	private int mIndex;

	private SendAppData mInfo
	{
		get
		{
			return this.GetItemByList(this.mList, this.mIndex);
		}
	}

	public void UpdateItem(SendAppData data)
	{
		this.Sprite_Icon.spriteName = data.icon;
		this.Label_Note.gameObject.SetActive(false);
		this.Label_FName.text = data.name;
		// The Id is copied into a local so that each closure sends this entry's Id.
		// EventDelegate.Set replaces earlier handlers, so redrawing a recycled row does not stack
		// handlers.
		long id = data.Id;
		EventDelegate.Set(this.Btn_Hl.onClick, delegate
		{
			ByteArray data2 = new ByteArray();
			EnCodeMsg.EncodeShort(data2, 2);
			EnCodeMsg.EncodeShort(data2, 1);
			EnCodeMsg.EncodeLong(data2, id);
			GlobalFunctions.SendByteArrayMsg("7005", data2);
		});
		EventDelegate.Set(this.Btn_App.onClick, delegate
		{
			ByteArray data2 = new ByteArray();
			EnCodeMsg.EncodeShort(data2, 1);
			EnCodeMsg.EncodeShort(data2, 1);
			EnCodeMsg.EncodeLong(data2, id);
			GlobalFunctions.SendByteArrayMsg("7005", data2);
		});
	}

	public void UpItem(List<SendAppData> list, int index)
	{
		this.mList = list;
		this.mIndex = index;
		this.UpItem();
	}

	public void UpItem()
	{
		SendAppData mInfo = this.mInfo;
		// The row is hidden when there is no list or the index is at or past the end.
		if (mInfo == null)
		{
			base.gameObject.SetActive(false);
			return;
		}
		base.gameObject.SetActive(true);
		UIWrapContent uIWrapContent = NGUITools.FindInParents<UIWrapContent>(base.gameObject);
		if (uIWrapContent != null && this.mList != null)
		{
			// The wrap's lower bound is minus half the count, rounded up. For example, 5 entries
			// give -ceil(2.5) = -3.
			uIWrapContent.minIndex = -Mathf.CeilToInt((float)this.mList.Count / 2f);
		}
		UIGrid componentInParent = base.GetComponentInParent<UIGrid>();
		if (componentInParent != null)
		{
			componentInParent.repositionNow = true;
		}
		// The property getter runs a second time here, but it returns the same entry as the null
		// check above.
		this.UpdateItem(this.mInfo);
	}

	private SendAppData GetItemByList(List<SendAppData> list, int index)
	{
		SendAppData result = null;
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
