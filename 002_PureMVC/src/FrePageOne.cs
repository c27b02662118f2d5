/*
 * Shows a list of ReFriendData entries in an NGUI grid and sends the related requests. AddFriItem
 * replaces the stored list, hides every cached row and then shows or creates one row per entry.
 * Rows are cloned from Go_Item, kept in dic by Id, and reused rather than destroyed.
 * AllSendAppClick sends every stored Id in one "7007" message, switches all cached rows to their
 * add-tip state and disables Btn_Send until ChangeOnClick or AddFriItem enables it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnitySocket;

public class FrePageOne : MonoBehaviour
{
	public UIGrid Grid_List;

	public UIButton Btn_Chg;

	public UIButton Btn_Send;

	public FreItem Go_Item;

	[HideInInspector]
	private List<ReFriendData> list = new List<ReFriendData>();

	[HideInInspector]
	private Dictionary<long, GameObject> dic = new Dictionary<long, GameObject>();

	public void AddFriItem(List<ReFriendData> templist)
	{
		// Go_Item is the template the rows are cloned from; it is hidden here, and only
		// UpdateFriItem shows it again.
		this.Go_Item.gameObject.SetActive(false);
		this.list.Clear();
		this.list.AddRange(templist);
		// Rows are hidden, not destroyed, so a row whose Id is missing from templist stays hidden
		// in dic for later reuse.
		this.removeItem();
		using (List<ReFriendData>.Enumerator enumerator = templist.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ReFriendData data = enumerator.Current;
				this.AddItem(data);
			}
		}
		this.Btn_Send.isEnabled = true;
	}

	public void UpdateFriItem(ReFriendData data)
	{
		this.Go_Item.gameObject.SetActive(true);
		this.Go_Item.UpdateItem(data);
	}

	private void removeItem()
	{
		foreach (GameObject current in this.dic.Values)
		{
			current.gameObject.SetActive(false);
			this.Grid_List.repositionNow = true;
		}
	}

	private void AddItem(ReFriendData data)
	{
		GameObject gameObject;
		// Rows are reused by Id, so a duplicate Id in templist updates the same row twice and the
		// later entry's data is what shows.
		if (!this.dic.TryGetValue(data.Id, out gameObject))
		{
			gameObject = NGUITools.AddChild(this.Grid_List.gameObject, this.Go_Item.gameObject);
			this.dic.Add(data.Id, gameObject);
		}
		gameObject.gameObject.SetActive(true);
		FreItem component = gameObject.GetComponent<FreItem>();
		component.UpdateItem(data);
		this.Grid_List.repositionNow = true;
	}

	public void ChangeOnClick()
	{
		GlobalFunctions.SendMsg("7003", null);
		this.Btn_Send.isEnabled = true;
	}

	public void UpdateTip(long id)
	{
		GameObject gameObject;
		if (this.dic.TryGetValue(id, out gameObject))
		{
			// An Id with no cached row is ignored.
			gameObject.GetComponent<FreItem>().UpdateTip();
		}
	}

	public void AllSendAppClick()
	{
		ByteArray data = new ByteArray();
		// The payload is a short count followed by one long per Id. For example, three stored
		// friends give short 3 and then three longs.
		EnCodeMsg.EncodeShort(data, (short)this.list.Count);
		using (List<ReFriendData>.Enumerator enumerator = this.list.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ReFriendData current = enumerator.Current;
				EnCodeMsg.EncodeLong(data, current.Id);
			}
		}
		GlobalFunctions.SendByteArrayMsg("7007", data);
		// This loop covers every cached row, including rows hidden by removeItem.
		foreach (GameObject current2 in this.dic.Values)
		{
			FreItem component = current2.GetComponent<FreItem>();
			component.Btn_Add.gameObject.SetActive(false);
			component.Label_AddTip.gameObject.SetActive(true);
		}
		this.Btn_Send.isEnabled = false;
	}
}
