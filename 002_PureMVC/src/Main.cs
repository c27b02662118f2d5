/*
 * Startup component that lives across scene loads. Start brings up the PureMVC facade, points
 * HttpProxy at the server chosen in the inspector, then starts tweening, analytics with its remote
 * config, and the payment SDK. Each frame it pumps queued actions and messages, checks the back
 * key and guide steps, and copies inspector flags into GlobalVariables. On pause or quit it saves
 * role data through RoleProxy.
 */
using System;
using DG.Tweening;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnityEngine;

public class Main : MonoBehaviour
{
	public bool lowTimeScale;

	public int testBlock;

	public bool Offline;

	public bool showAccName;

	public int preLoadCount;

	public ServerIp ipaddress = ServerIp.LAN;

	public bool inevitableCliff = true;

	public bool needGuideAnimation = true;

	private GuideProxy guideProxy;

	private bool m_bPopWindow;

	private void Start()
	{
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		Application.targetFrameRate = 55;
		Localization.language = EnumHandler.GetDescription(Language.LanguageType.Cn);
		// The facade must start before GetProxy, which needs registered proxies, and HTTP is
		// initialised before START_GAME is sent.
		ApplicationFacade.GetInstance().Startup();
		GlobalFunctions.GetProxy<HttpProxy>().InitHttp(EnumHandler.GetDescription(ipaddress));
		Facade.Instance.SendNotification("START_GAME");
		DOTween.Init(true, true, LogBehaviour.Verbose).SetCapacity(20, 5);
		GlobalVariables.screenWidth = Screen.width;
		GlobalVariables.testBlock = testBlock;
		GlobalVariables.beOffline = Offline;
		GlobalVariables.showAccName = showAccName;
		GlobalVariables.preLoadCountLimit = preLoadCount;
		Screen.sleepTimeout = 300;
		Debug.SetLogLevel(Debug.LogLevel.NONE);
		DCAgent.setDebugMode(true);
		DCAgent.getInstance().initWithAppIdAndChannelId("YOUR_DATAEYE_APP_ID", "migu");
		// The callback method is named as a string, so renaming UpdateDataEyeKeys breaks it
		// silently.
		DCConfigParams.setUpdateCallBack("Main", "UpdateDataEyeKeys");
		DCConfigParams.update();
		AnySdkHandler.getInstance().Init();
	}

	public void UpdateDataEyeKeys()
	{
		// Defaults apply when a key is absent; PushGift falls back to 0, unlike its field default
		// of 1.
		GlobalVariables.BackTimes = DCConfigParams.getParameterInt("BackTimes", 0);
		GlobalVariables.GameState = DCConfigParams.getParameterInt("GameState", 1);
		GlobalVariables.PushGift = DCConfigParams.getParameterInt("PushGift", 0);
		GlobalVariables.ForcePushDiamondGift = DCConfigParams.getParameterInt("ForcePushDiamondGift", 1);
	}

	private void Update()
	{
		ActionManager.Update();
		CheckQuitApp();
		MessageHandler.GetInstance().Update();
		ProcessGuide();
		GlobalVariables.inevitableCliff = inevitableCliff;
		GlobalVariables.needGuideAnimation = needGuideAnimation;
	}

	private void CheckQuitApp()
	{
		// GetKey stays true while the key is held, so the flag keeps it to one dialog per press. A
		// 3-second delay clears the flag even if the dialog is still open.
		if (Input.GetKey(KeyCode.Escape) && !m_bPopWindow)
		{
			m_bPopWindow = true;
			GlobalFunctions.ShowAffPanel("是否退出游戏？", delegate(bool bo)
			{
				m_bPopWindow = false;
				Application.Quit();
			}, delegate(bool bo2)
			{
				m_bPopWindow = false;
			});
			DelayCallback delayCallback = base.gameObject.AddMissingComponent<DelayCallback>();
			delayCallback.DelayToDo(3f, delegate
			{
				m_bPopWindow = false;
			});
		}
	}

	private void OnPress(bool isPressed)
	{
		if (isPressed)
		{
			Hero instance = Hero.GetInstance();
			if (instance != null)
			{
				instance.OnMouseClick();
			}
		}
	}

	private void OnClick()
	{
		if (GlobalVariables.InGuideAni)
		{
			GlobalFunctions.SendNotification("SKIP_GUIDE_ANIMATION");
		}
	}

	private void OnApplicationQuit()
	{
		// Quit also stores the sound and effect toggles under "System_re", while pause saves only
		// role data.
		RoleProxy proxy = GlobalFunctions.GetProxy<RoleProxy>();
		if (proxy != null)
		{
			proxy.SaveRoleData();
			SystemStateInfo systemStateInfo = new SystemStateInfo();
			systemStateInfo.EffIsOpen = GlobalVariables.RUNGAME_SEFF;
			systemStateInfo.MusicIsOpen = GlobalVariables.RUNGAME_SOUND;
			proxy.GetStateObj.SaveData("System_re", systemStateInfo);
		}
	}

	private void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
		{
			GlobalFunctions.SendNotification("APP_PAUSE_OPERATE");
			RoleProxy proxy = GlobalFunctions.GetProxy<RoleProxy>();
			if (proxy != null)
			{
				proxy.SaveRoleData();
			}
		}
	}

	private void ProcessGuide()
	{
		if (guideProxy == null)
		{
			guideProxy = GlobalFunctions.GetProxy<GuideProxy>();
		}
		if (guideProxy != null)
		{
			guideProxy.CheckWaitStep();
		}
	}
}
