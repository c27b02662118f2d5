/*
 * Drives the first friend page, which shows the friend count, the Btn_Zs button and a two-slot
 * recycled list of FriendItem rows. UpdateInfo fills the header and resets the scroll view.
 * UpEItem supplies rows to the wrap content for each index. IsShowSendButton and SendGetOrGive
 * apply the same rule to FriendProxy's list. When GetIsGetPower is true they pick friends with
 * power > 0 (mode 1); otherwise they pick friends with GetIsgive set (mode 2). The button is
 * enabled only if a match exists, and the matching Ids are sent as one "7013" request.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySocket;

public class FriendPageOne : MonoBehaviour
{
	public UIProgressBar Bar_Progress;

	public UILabel Label_Value;

	public UIButton Btn_Zs;

	public UILabel Label_Zs;

	public FriendItem Go_Item;

	public UIButton Btn_Add;

	public UIButton Btn_Send;

	public UISprite Sprite_Zs;

	public UIWrapContent Wrap_PageOneContainer;

	public UISprite Sprite_None;

	public void UpdateInfo(short fcount, short maxcount, short zs, short state)
	{
		this.Label_Zs.text = zs.ToString();
		// For example, fcount 12 and maxcount 50 give "12/50", and the bar value comes from
		// GetProportion(12, 50).
		this.Label_Value.text = string.Concat(new object[]
		{
			fcount,
			"/",
			maxcount
		});
		// Btn_Zs is disabled and grayed by default, and only a positive state enables it. The
		// "7017" handler is bound in both cases.
		this.Btn_Zs.isEnabled = false;
		this.Sprite_Zs.color = Color.grey;
		this.Bar_Progress.value = GlobalFunctions.GetProportion((int)fcount, (int)maxcount);
		if (state > 0)
		{
			this.Btn_Zs.isEnabled = true;
			this.Sprite_Zs.color = Color.white;
		}
		EventDelegate.Set(this.Btn_Zs.onClick, delegate
		{
			GlobalFunctions.SendMsg("7017", null);
		});
		UIScrollView componentInChildren = base.GetComponentInChildren<UIScrollView>();
		componentInChildren.ResetPosition();
	}

	public void removeItem()
	{
		// Passing true includes inactive rows. Each row is hidden and then redrawn from its stored
		// list and index, so only rows whose slot still holds data become visible again.
		FriendItem[] componentsInChildren = base.GetComponentsInChildren<FriendItem>(true);
		FriendItem[] array = componentsInChildren;
		for (int i = 0; i < array.Length; i++)
		{
			FriendItem friendItem = array[i];
			friendItem.gameObject.SetActive(false);
			friendItem.UpItem();
		}
	}

	public void IsShowSendButton()
	{
		bool getIsGetPower = GlobalFunctions.GetProxy<FriendProxy>().GetIsGetPower;
		short num = 1;
		// Mode 1 checks power and mode 2 checks GetIsgive. SendGetOrGive picks the mode the same
		// way, so the button state and the sent Ids stay consistent.
		if (!getIsGetPower)
		{
			num = 2;
		}
		List<FriendData> getFriendList = GlobalFunctions.GetProxy<FriendProxy>().GetFriendList;
		bool isEnabled = false;
		using (List<FriendData>.Enumerator enumerator = getFriendList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				FriendData current = enumerator.Current;
				if ((int)num == 1)
				{
					if (current.power > 0)
					{
						isEnabled = true;
						// One match is enough to enable the button, so the loop stops early.
						break;
					}
				}
				else
				{
					if (current.GetIsgive)
					{
						isEnabled = true;
						break;
					}
				}
			}
		}
		this.Btn_Send.isEnabled = isEnabled;
	}

	public void SendGetOrGive()
	{
		bool getIsGetPower = GlobalFunctions.GetProxy<FriendProxy>().GetIsGetPower;
		short value = 1;
		if (!getIsGetPower)
		{
			value = 2;
		}
		List<long> list = new List<long>();
		List<FriendData> getFriendList = GlobalFunctions.GetProxy<FriendProxy>().GetFriendList;
		using (List<FriendData>.Enumerator enumerator = getFriendList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				FriendData current = enumerator.Current;
				if ((int)value == 1)
				{
					if (current.power > 0)
					{
						list.Add(current.Id);
					}
				}
				else
				{
					if (current.GetIsgive)
					{
						list.Add(current.Id);
					}
				}
			}
		}
		// Nothing is sent when no friend matches.
		if (list.Count > 0)
		{
			ByteArray data = new ByteArray();
			EnCodeMsg.EncodeShort(data, value);
			// The payload is the mode short, a short count, and then one long per Id. For example,
			// two matching friends in mode 1 give 1, 2, Id, Id.
			EnCodeMsg.EncodeShort(data, (short)list.Count);
			using (List<long>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					long current2 = enumerator.Current;
					EnCodeMsg.EncodeLong(data, current2);
				}
			}
			GlobalFunctions.SendByteArrayMsg("7013", data);
		}
	}

	public void UpEItem(GameObject parentGo, int index, List<FriendData> list)
	{
		FriendItem bItem = this.Go_Item;
		// Rows are recycled in two slots: the child index is index % 2, while the row still
		// receives the full index to look up its entry.
		FriendItem item = this.GetItem(parentGo, index % 2, bItem);
		item.UpItem(list, index);
	}

	private FriendItem GetItem(GameObject parentGo, int index, FriendItem bItem)
	{
		FriendItem result = null;
		// A clone of the template is added when the parent has fewer children than the slot needs.
		// For example, slot 1 under a parent with one child gives 0 < 1, so a clone is added and
		// returned.
		if (parentGo.transform.childCount - 1 < index % 2)
		{
			GameObject gameObject = NGUITools.AddChild(parentGo, bItem.gameObject);
			result = gameObject.GetComponent<FriendItem>();
		}
		else
		{
			result = parentGo.transform.GetChild(index).GetComponent<FriendItem>();
		}
		return result;
	}
}
