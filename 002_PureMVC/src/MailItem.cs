/*
 * Draws one mail row: the sender's icon and name, the note, up to three reward slots and a claim
 * button. Mails with emailType 1 hide the claim button and show no rewards. Other mails fill the
 * slots from GetRdic, in the order its keys are enumerated. The claim button sends "6003" with a
 * TempSend holding type 1 and the mail Id.
 */
using UnityEngine;

public class MailItem : MonoBehaviour
{
	/// <summary>
	/// TempSend is the payload object passed with the "6003" message.
	/// </summary>
	private class TempSend
	{
		public short type;

		public long id;
	}

	public UISprite SendIcon;

	public UILabel LabelName;

	public UISprite ResIcon1;

	public UISprite ResIcon2;

	public UISprite ResIcon3;

	public UILabel LabelResNum1;

	public UILabel LabelResNum2;

	public UILabel LabelResNum3;

	public UIButton ButtonGet;

	public UILabel LabelInfo;

	public void UpdateInfo(MailData data)
	{
		// All three reward slots start hidden, so slots with no entry stay hidden.
		this.ResIcon1.gameObject.SetActive(false);
		this.ResIcon2.gameObject.SetActive(false);
		this.ResIcon3.gameObject.SetActive(false);
		this.LabelInfo.text = data.note;
		this.SendIcon.spriteName = data.sendIcon;
		this.LabelName.text = data.sendName;
		// Index 0 is null so that the 1-based counter num maps straight to slot 1, 2 or 3.
		UISprite[] array = new UISprite[]
		{
			null,
			this.ResIcon1,
			this.ResIcon2,
			this.ResIcon3
		};
		UILabel[] array2 = new UILabel[]
		{
			null,
			this.LabelResNum1,
			this.LabelResNum2,
			this.LabelResNum3
		};
		if (data.emailType == 1)
		{
			this.ButtonGet.gameObject.SetActive(false);
		}
		else
		{
			this.ButtonGet.gameObject.SetActive(true);
			int num = 0;
			foreach (int current in data.GetRdic.Keys)
			{
				num++;
				// Only the first three keys are shown; the counter is incremented before this
				// check, so the fourth key stops the loop.
				if (num > 3)
				{
					break;
				}
				// Each value is an int array: element 0 is the item or card id used by keys 8 and
				// 7, and element 1 is the amount shown.
				int[] array3 = (int[])data.GetRdic[current];
				int num2 = array3[0];
				int num3 = array3[1];
				// Keys other than 1, 2, 3, 4, 7 and 8 leave the sprite name empty. Keys 7 and 8
				// also leave it empty when their lookup returns null.
				string spriteName = string.Empty;
				if (current == 1)
				{
					spriteName = EnumHandler.GetDescription(ResEnum.Gold);
				}
				else if (current == 4)
				{
					spriteName = EnumHandler.GetDescription(ResEnum.Tili);
				}
				else if (current == 2)
				{
					spriteName = EnumHandler.GetDescription(ResEnum.Diamond);
				}
				else if (current == 3)
				{
					spriteName = EnumHandler.GetDescription(ResEnum.RedDiamond);
				}
				else if (current == 8)
				{
					ItemData data2 = GlobalFunctions.GetProxy<ItemProxy>().GetData(num2);
					if (data2 != null)
					{
						spriteName = data2.iconSmall;
					}
				}
				else if (current == 7)
				{
					CardData data3 = GlobalFunctions.GetProxy<CardProxy>().GetData(num2);
					if (data3 != null)
					{
						spriteName = data3.cardIcon;
					}
				}
				// A slot becomes visible only when its amount is positive. Its label and sprite
				// are set either way.
				array[num].gameObject.SetActive(num3 > 0);
				array[num].spriteName = spriteName;
				array2[num].text = num3.ToString();
			}
		}
		long eid = data.Id;
		EventDelegate.Set(this.ButtonGet.onClick, delegate
		{
			GlobalFunctions.SendMsg("6003", new MailItem.TempSend
			{
				type = 1,
				id = eid
			});
		});
	}
}
