/*
 * Process-wide mutable state read and written by the static helpers and by Main, holding whatever
 * the last writer set. Main copies its inspector fields in at startup and every frame, and the
 * remote config callback overwrites BackTimes, GameState, PushGift and ForcePushDiamondGift.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalVariables
{
	public static int screenWidth;

	public static Vector3 startPos = Vector3.zero;

	public static bool inevitableCliff;

	public static bool uiDoTesting = false;

	public static bool bIsPause = false;

	public static bool inGuideScene;

	public static bool beRequestStageScene = false;

	public static bool RUNGAME_SOUND = true;

	public static bool RUNGAME_SEFF = true;

	public static bool InGuide;

	public static bool InGuideAni;

	public static bool beOffline = false;

	public static bool showAccName = false;

	public static int preLoadCountLimit = 0;

	public static bool IsLogin = false;

	public static int CurChooseZoneId;

	public static int CurChooseStageId;

	/// <summary>
	/// Written by RefreshSpeedScaleByDistance, from 0 up to about 0.95.
	/// </summary>
	public static float speedUpScale = 0f;

	public static float tempUpScale = 1f;

	public static int testBlock = 1;

	public static string lockCompName = string.Empty;

	public static Dictionary<int, float> m_EnemyPosDic = new Dictionary<int, float>();

	public static bool needGuideAnimation;

	public static int m_CurOpenMainPanelCount;

	public static string LoginName = string.Empty;

	public static bool isCheckPass = false;

	public static int CurRuningMode = 0;

	public static bool ToShownNoticePanel = false;

	public static bool IsNeedShowSignIn = false;

	public static int BackTimes = 0;

	public static int GameState = 0;

	/// <summary>
	/// Both default to 1 until remote config arrives; the callback's fallback for PushGift is 0.
	/// </summary>
	public static int PushGift = 1;

	public static int ForcePushDiamondGift = 1;

	public static bool m_bIsFighted;
}
