/*
 * Popup showing the ranking rules. Its only behaviour is Btn_Close, hooked up once in Start, which
 * closes the panel through GlobalFunctions.ClosePanel.
 */
using UnityEngine;

public class RankRulePanel : BaseWindow {
	public UIButton Btn_Close;
	public RankRulePanel()
	{

	}

	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_RankRulePanel;
		base.InitWindowOnAwake ();
		openinfo.windowType = UIWindowType.PopUp;
	}

	void Start()
	{
		EventDelegate.Add (Btn_Close.onClick, () => {
			GlobalFunctions.ClosePanel(WindowID.WindowID_RankRulePanel);
		});
	}
}
