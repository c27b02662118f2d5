/*
 * Confirmation popup driven by a TipPanelData passed as WindowData. Refresh shows its text. BtnOk
 * runs the optional OkAction and BtnCancel does nothing extra; both then hide the window.
 */
using UnityEngine;
using System;

public class PopupTextTipsPanel : BaseWindow {
	public UILabel LabelInfo;

	public UIButton BtnOk;
	public UIButton BtnCancel;

	public PopupTextTipsPanel()
	{
	}

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_PopupTextTipsPanel;

		base.InitWindowOnAwake ();

        openinfo.showMode = UIWindowShowMode.DoNothing;
        openinfo.windowType = UIWindowType.PopUp;
        openinfo.sound = UISound.None;
	}


	void Start ()
	{
		EventDelegate.Add(BtnCancel.onClick, BtnHandler);
		EventDelegate.Add(BtnOk.onClick, BtnHandler);
	}

	private void BtnHandler()
	{
		switch(UIButton.current.name)
		{
		case "BtnCancel":
			break;
		case "BtnOk":
			// OkAction runs before HideWindow, so the callback runs while this window is still
			// open.
			TipPanelData d = (TipPanelData)WindowData;
			if(d.OkAction != null)
			{
				d.OkAction();
			}
			break;
		}
		UIController.GetInstance ().HideWindow (windowID);
	}

	public override void RefreshWindowData()
	{
		// The panel depth goes up by one on every refresh, including refreshes through
		// ResetWindow, so it keeps rising with repeated opens.
		GetComponent<UIPanel>().depth = GetComponent<UIPanel>().depth + 1;
		TipPanelData d = WindowData as TipPanelData;
		LabelInfo.text = d.str;
		base.RefreshWindowData ();
	}


	/// <summary>
	/// ResetWindow re-runs RefreshWindowData before the base reset, so WindowData must still hold a
	/// TipPanelData at this point.
	/// </summary>
	public override void ResetWindow()
	{
		RefreshWindowData ();
		base.ResetWindow ();
	}
}

public class TipPanelData
{
	public string str;
	public Action OkAction;

	/// <summary>
	/// okAction defaults to null, which gives an OK button that only closes the popup.
	/// </summary>
	public static TipPanelData Create(string _str, Action _okAction = null)
	{
		TipPanelData d = new TipPanelData ();
		d.str = _str;
		d.OkAction = _okAction;
		return d;
	}
}
