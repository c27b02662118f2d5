/*
 * Fixed overlay that spawns floating text. ShowTip clones the blue or yellow template label,
 * places the clone at data.pos converted into this panel's local space, and uses DOTween to move
 * it up 115 units over 0.75 seconds with OutSine easing. The clone is destroyed when the move
 * completes. The templates themselves are never moved, so several tips can float at once.
 */
using UnityEngine;
using DG.Tweening;

public class SceneTipTextPanel : BaseWindow 
{

	public UILabel ctrl_LabelBlue;
	public UILabel ctrl_LabelYellow;

	public SceneTipTextPanel()
	{

	}
	
	public override void InitWindowOnAwake()
	{
		windowID = WindowID.WindowID_SceneTipTextPanel;
		
		base.InitWindowOnAwake ();
		
		openinfo.windowType = UIWindowType.Fixed;
	}
	
	public override void RefreshWindowData()
	{
		ShowTip((SceneTipData)WindowData);
	}

	public void ShowTip(SceneTipData data)
	{
		GameObject go =null;
		if(data.color == SceneTipColor.Blue)
		{
			go = (GameObject)Instantiate (ctrl_LabelBlue.gameObject);
		}
		else if(data.color == SceneTipColor.Yellow)
		{
			go = (GameObject)Instantiate (ctrl_LabelYellow.gameObject);
		}
		
		// The parent is set before localPosition because InverseTransformPoint returns a point in
		// this panel's space, which only applies correctly once the clone is its child.
		go.transform.parent = transform;
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = transform.InverseTransformPoint (data.pos);
		go.GetComponent<UILabel> ().text = data.str;
		go.SetActive (true);
		go.transform.DOLocalMoveY (go.transform.localPosition.y + 115, 0.75f, false)
			.SetEase (Ease.OutSine)
			.OnComplete (() => 
			             {
				Destroy (go);
			});
	}

}
