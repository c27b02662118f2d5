/*
 * Runs the card combine window. The combine button encodes a request ID from the window data into
 * a byte array, sends it and logs an analytics event. Level-up notifications refresh one slot of
 * the panel's list and recheck conditions, and combine notifications pass the resulting card to
 * the panel. Clicking the result card plays a flip: a scale tween toward negative x swaps the back
 * child for the face child near zero scale, and a sound plays when the tween completes.
 */
using DG.Tweening;
using UnitySocket;

public class CardCombinePanelMediator : UIMediator
{
	public CardCombinePanelMediator()
		: base(WindowID.WindowID_CardCombinePanel)
	{
		RegNotifacationAndHandler("CARD_LEVELUP", CardLevelUp);
		RegNotifacationAndHandler("CARD_COMBINED", CardComined);
	}

	private void CardComined(PureMVC.Interfaces.INotification obj)
	{
		if (!(panel == null))
		{
			CardInfo cardInfo = obj.Body as CardInfo;
			panel.CombineOk(cardInfo);
		}
	}

	private void CardLevelUp(PureMVC.Interfaces.INotification obj)
	{
		if (!(panel == null))
		{
			object[] array = (object[])obj.Body;
			// The body is an object[] of {short slot index, CardInfo}, and the index selects the
			// entry in panel.list.
			short num = (short)array[0];
			CardInfo cardInfo = (CardInfo)array[1];
			panel.list[num].SetData(cardInfo, num);
			panel.CheckCondition();
		}
	}

	protected override void AddEvents()
	{
		EventDelegate.Add(panel.BtnCombine.onClick, BtnHandler);
		UIEventListener.Get(panel.ResultCard.gameObject).onClick += OpenCard;
	}

	protected override void RemoveEvents()
	{
		EventDelegate.Remove(panel.BtnCombine.onClick, BtnHandler);
		UIEventListener.Get(panel.ResultCard.gameObject).onClick -= OpenCard;
	}

	private void OpenCard(UnityEngine.GameObject go)
	{
		// Child 0 is treated as the card back and child 1 as the face.
		UnityEngine.Transform back = go.transform.GetChild(0);
		UnityEngine.Transform card = go.transform.GetChild(1);
		TweenSettingsExtensions.OnComplete(TweenSettingsExtensions.OnUpdate(ShortcutExtensions.DOScale(go.transform, new UnityEngine.Vector3(-1f, 1f, 1f), 0.4f), () =>
		{
			// Starting from a scale of 1, x moves to -1 over 0.4s. The swap happens once x drops
			// below 0.05, near the midpoint, and the condition stays true for the rest of the
			// tween.
			if (go.transform.localScale.x < 0.05)
			{
				card.gameObject.SetActive(true);
				back.gameObject.SetActive(false);
			}
		}), () =>
		{
			SoundManager.GetInstance().PlaySound(SoundType.HCKP);
		});
	}

	private void BtnHandler()
	{
		ByteArray byteArray = new ByteArray();
		// WindowData must be a boxed int; for example, 12 gives 12 * 100 + 1 = 1201.
		int num = (int)panel.WindowData * 100 + 1;
		EnCodeMsg.EncodeInt(byteArray, num);
		GlobalFunctions.SendByteArrayMsg("2011", byteArray);
		DCEvent.onEvent("CardCombine", num.ToString());
	}

	private CardCombinePanel panel
	{
		get
		{
			return m_Window as CardCombinePanel;
		}
	}
}
