/*
 * Drives the second friend page, which lists pending applications from FriendProxy in a two-slot
 * recycled list of FriendAppItem rows. BtnOnclick answers every pending application in one "7005"
 * request. That request uses the same mode, count and Ids layout as the per-row buttons in
 * FriendAppItem. IsShowSendButton enables both bulk buttons only while the list is non-empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySocket;

public class FriendPageTwo : MonoBehaviour
{
	public UIGrid Grid_List;

	public FriendAppItem Go_PTItem;

	public UIButton Btn_Refuse;

	public UIButton Btn_App;

	public UIWrapContent Wrap_PageTwoContainer;

	public UIScrollView Sv_List2;

	public UISprite Sprite_None;

	public void BtnOnclick(bool isR)
	{
		List<SendAppData> getSendAppList = GlobalFunctions.GetProxy<FriendProxy>().GetSendAppList;
		// An empty list sends nothing.
		if (getSendAppList.Count == 0)
		{
			return;
		}
		ByteArray data = new ByteArray();
		// isR true sends mode 2 and false sends mode 1. These match the modes of FriendAppItem's
		// Btn_Hl and Btn_App.
		short value = (!isR) ? (short)1 : (short)2;
		EnCodeMsg.EncodeShort(data, value);
		EnCodeMsg.EncodeShort(data, (short)getSendAppList.Count);
		using (List<SendAppData>.Enumerator enumerator = getSendAppList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				SendAppData current = enumerator.Current;
				EnCodeMsg.EncodeLong(data, current.Id);
			}
		}
		GlobalFunctions.SendByteArrayMsg("7005", data);
	}

	public void removeItem()
	{
		// Passing true includes inactive rows. Each row is hidden and then redrawn from its stored
		// slot, so rows with no entry stay hidden.
		FriendAppItem[] componentsInChildren = base.GetComponentsInChildren<FriendAppItem>(true);
		FriendAppItem[] array = componentsInChildren;
		for (int i = 0; i < array.Length; i++)
		{
			FriendAppItem friendAppItem = array[i];
			friendAppItem.gameObject.SetActive(false);
			friendAppItem.UpItem();
		}
	}

	public void IsShowSendButton()
	{
		List<SendAppData> getSendAppList = GlobalFunctions.GetProxy<FriendProxy>().GetSendAppList;
		this.Btn_Refuse.isEnabled = (getSendAppList.Count > 0);
		this.Btn_App.isEnabled = (getSendAppList.Count > 0);
	}

	public void UpEItem(GameObject parentGo, int index, List<SendAppData> list)
	{
		FriendAppItem bItem = this.Go_PTItem;
		// The child slot is index % 2, but the row receives the full index to look up its entry.
		FriendAppItem item = this.GetItem(parentGo, index % 2, bItem);
		if (item == null)
		{
			return;
		}
		item.UpItem(list, index);
	}

	private FriendAppItem GetItem(GameObject parentGo, int index, FriendAppItem bItem)
	{
		FriendAppItem result = null;
		// A template clone is added when the parent has fewer children than the slot needs;
		// otherwise the existing child is reused.
		if (parentGo.transform.childCount - 1 < index % 2)
		{
			GameObject gameObject = NGUITools.AddChild(parentGo, bItem.gameObject);
			result = gameObject.GetComponent<FriendAppItem>();
		}
		else
		{
			result = parentGo.transform.GetChild(index).GetComponent<FriendAppItem>();
		}
		return result;
	}
}
