/*
 * Static helpers shared across the game: lazily created scene roots for bullets, clips and
 * effects, NGUI panel and layer utilities, and a front over the PureMVC singleton that retrieves
 * proxies by their Proxy_Name field and opens panels by notification. Resource helpers change the
 * local RoleData first and then report the change to the server through HttpProxy message ids. The
 * shortage helpers chain prompt panels, gift offers and shop panels according to the remote flags
 * in GlobalVariables. ClearSceneRoot drops the cached roots, so the next getter builds new ones.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Cryptography;
using DG.Tweening;
using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnitySocket;
using UnityEngine;

public static class GlobalFunctions
{
	/// <summary>
	/// Each root getter rebuilds its object when the cached Transform compares equal to null, which
	/// Unity also reports after the object was destroyed, for example on scene unload.
	/// </summary>
	private static Transform m_UIRoot;

	private static Transform m_ButtleRoot;

	private static Transform m_ClipRoot;

	private static Transform m_EffectRoot;

	/// <summary>
	/// The effect cache lives on the EffectRoot object and is set only by GetEffectRoot.
	/// </summary>
	private static SceneEffectCache m_EffectCache;

	/// <summary>
	/// Counter behind GenerateEnemyGroupId; the first id handed out is 1001, and nothing shown
	/// resets it.
	/// </summary>
	private static int m_FlyEnemyGroupId = 1000;

	public static Transform GetUIRoot()
	{
		// Needs a "UI Root/Camera" object in the scene; if GameObject.Find returns null, reading
		// transform throws.
		if (m_UIRoot == null)
		{
			GameObject gameObject = GameObject.Find("UI Root/Camera");
			m_UIRoot = gameObject.transform;
		}
		return m_UIRoot;
	}

	public static Transform GetClipRoot()
	{
		if (m_ClipRoot == null)
		{
			GameObject gameObject = new GameObject("ClipRoot");
			m_ClipRoot = gameObject.transform;
			m_ClipRoot.position = Vector3.zero;
			m_ClipRoot.localScale = Vector3.one;
		}
		return m_ClipRoot;
	}

	public static Transform GetBulletRoot()
	{
		if (m_ButtleRoot == null)
		{
			GameObject gameObject = new GameObject("BulletRoot");
			m_ButtleRoot = gameObject.transform;
			m_ButtleRoot.position = Vector3.zero;
			m_ButtleRoot.localScale = Vector3.one;
		}
		return m_ButtleRoot;
	}

	public static Transform GetEffectRoot()
	{
		if (m_EffectRoot == null)
		{
			GameObject gameObject = new GameObject("EffectRoot");
			m_EffectCache = gameObject.AddComponent<SceneEffectCache>();
			m_EffectRoot = gameObject.transform;
			m_EffectRoot.position = Vector3.zero;
			m_EffectRoot.localScale = Vector3.one;
		}
		return m_EffectRoot;
	}

	public static void AddChildToTarget(Transform target, Transform child, bool reset = true)
	{
		// With reset, scale becomes one and position and rotation become zero relative to the new
		// parent, so the child sits exactly at the target's origin.
		child.parent = target;
		if (reset)
		{
			child.localScale = Vector3.one;
			child.localPosition = Vector3.zero;
			child.localEulerAngles = Vector3.zero;
		}
	}

	public static void ChangeChildLayer(Transform t, int layer)
	{
		// Applies the layer to the whole subtree by recursion; each child is also set directly
		// before the recursive call.
		t.gameObject.layer = layer;
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			child.gameObject.layer = layer;
			ChangeChildLayer(child, layer);
		}
	}

	public static void SetUIPanelSortingLayer(Transform panel, string layerName, bool includeChildren = true)
	{
		if (includeChildren)
		{
			UIPanel[] componentsInChildren = panel.GetComponentsInChildren<UIPanel>(true);
			for (int i = 0; i < componentsInChildren.Length; i++)
			{
				componentsInChildren[i].sortingLayerName = layerName;
			}
		}
		else
		{
			panel.GetComponent<UIPanel>().sortingLayerName = layerName;
		}
	}

	/// <summary>
	/// Returns the greatest depth among the UIPanels found by GetComponentsInChildren, or 0 when
	/// there is no panel.
	/// </summary>
	public static int GetMaxTargetDepth(GameObject obj, bool includeInactive = false)
	{
		UIPanel[] componentsInChildren = obj.transform.GetComponentsInChildren<UIPanel>(includeInactive);
		if (componentsInChildren.Length <= 0)
		{
			return 0;
		}
		int num = componentsInChildren[0].depth;
		for (int i = 1; i < componentsInChildren.Length; i++)
		{
			num = Mathf.Max(num, componentsInChildren[i].depth);
		}
		return num;
	}

	public static void AddPanelToUIRoot(Transform tf)
	{
		Transform uIRoot = GetUIRoot();
		if (uIRoot != null)
		{
			tf.parent = uIRoot;
		}
		// The UI layer is set only on the panel root, not on its children.
		tf.gameObject.layer = LayerMask.NameToLayer("UI");
	}

	public static void SendNotification(string id, object obj)
	{
		Facade.Instance.SendNotification(id, obj);
	}

	public static void SendNotification(string id)
	{
		Facade.Instance.SendNotification(id);
	}

	public static void DisableParticleSystem(GameObject enemy)
	{
		ParticleSystem[] componentsInChildren = enemy.GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem particleSystem in componentsInChildren)
		{
			particleSystem.enableEmission = false;
		}
	}

	public static Bounds CalculateRendererBounds(Transform node)
	{
		Renderer[] componentsInChildren = node.GetComponentsInChildren<Renderer>();
		Bounds result = default(Bounds);
		if (componentsInChildren.Length == 0)
		{
			Debug.LogError("No renderer in layer " + node.name);
			return result;
		}
		// The first non-particle renderer seeds the box and later ones are encapsulated into it.
		// Particle renderers are skipped, so if every renderer is a particle renderer, the default
		// zero-sized box at the origin is returned.
		bool flag = true;
		Renderer[] array = componentsInChildren;
		foreach (Renderer renderer in array)
		{
			if (renderer is ParticleSystemRenderer)
			{
				continue;
			}
			if (flag)
			{
				flag = false;
				result = renderer.bounds;
			}
			else
			{
				result.Encapsulate(renderer.bounds);
			}
		}
		return result;
	}

	public static Bounds CalculateColliderBounds(Transform node)
	{
		Collider[] componentsInChildren = node.GetComponentsInChildren<Collider>();
		if (componentsInChildren.Length == 0)
		{
			Collider component = node.GetComponent<Collider>();
			if (component == null)
			{
				// With no collider at all, the result is a unit box at the world origin.
				return new Bounds(Vector3.zero, Vector3.one);
			}
			return component.bounds;
		}
		Bounds result = default(Bounds);
		// The box starts from the first collider not named WarningBox and then grows with every
		// other collider not named WarningBox.
		bool flag = true;
		Collider[] array = componentsInChildren;
		foreach (Collider collider in array)
		{
			if (!(collider.name == "WarningBox"))
			{
				if (flag)
				{
					flag = false;
					result = collider.bounds;
				}
				else
				{
					result.Encapsulate(collider.bounds);
				}
			}
		}
		return result;
	}

	public static GameObject CreateFx(GameObject prefab)
	{
		GameObject gameObject = UnityEngine.Object.Instantiate(prefab) as GameObject;
		return gameObject;
	}

	public static T GetProxy<T>() where T : IProxy
	{
		Type typeFromHandle = typeof(T);
		// Reads the proxy key by reflection from the public static Proxy_Name field of T; for a T
		// without that field GetField returns null and the call throws.
		string key = typeFromHandle.GetField("Proxy_Name", BindingFlags.Static | BindingFlags.Public).GetValue(null).ToString();
		return (T)Facade.Instance.RetrieveProxy(key);
	}

	public static void SendMsg(string msgId, object obj = null)
	{
		HttpProxy proxy = GetProxy<HttpProxy>();
		// The message is dropped silently when no HttpProxy is retrieved.
		if (proxy != null)
		{
			proxy.SendMsg(msgId, obj);
		}
	}

	public static void SendByteArrayMsg(string msgId, ByteArray bytes)
	{
		HttpProxy proxy = GetProxy<HttpProxy>();
		if (proxy != null)
		{
			proxy.SendMsg(msgId, bytes);
		}
	}

	public static float GetProportion(int value, int value2)
	{
		// A non-positive denominator is replaced by the numerator, so GetProportion(3, 0) returns
		// 1.
		value2 = ((value2 <= 0) ? value : value2);
		return (float)value * 1f / (float)value2;
	}

	public static float GetProportion(float value, float value2)
	{
		value2 = ((!(value2 <= 0f)) ? value2 : value);
		return value / (value2 * 1f);
	}

	public static RoleData GetRoleData()
	{
		return GetProxy<RoleProxy>().GetRoleData;
	}

	public static void SendUpdteUserPro()
	{
		SendMsg("1003", null);
	}

	public static void SetLayer(Transform tf, string layer)
	{
		tf.gameObject.layer = LayerMask.NameToLayer(layer);
		for (int i = 0; i < tf.childCount; i++)
		{
			Transform child = tf.GetChild(i);
			SetLayer(child, layer);
		}
	}

	public static void SetGameTimeScale(float scale)
	{
		Time.timeScale = scale;
	}

	public static void SetGamePause(bool pause)
	{
		// Pausing sets timeScale to 0 and resuming sets it to exactly 1, so a scale set earlier
		// through SetGameTimeScale is not restored.
		if (pause)
		{
			Time.timeScale = 0f;
		}
		else
		{
			Time.timeScale = 1f;
		}
		GlobalVariables.bIsPause = pause;
	}

	public static void SendTipMsg(string str)
	{
		OpenPanel(WindowID.WindowID_PopupTextTipsPanel, TipPanelData.Create(str, null), false);
	}

	public static void SendTipMsg(int id, Action action = null)
	{
		PublicTextData publicTextData = GetProxy<PublicTConfigProxy>().GetPublicTextData(id);
		// When the text id has no config entry, no tip is shown and the action is never invoked.
		if (publicTextData != null)
		{
			OpenPanel(WindowID.WindowID_PopupTextTipsPanel, TipPanelData.Create(publicTextData.val, action), false);
		}
	}

	public static void OnLoadResError(HResource resource)
	{
		Debug.LogWarning("load res error: " + resource.m_ResourceName);
	}

	public static string GetIconByTaskId(int taskId)
	{
		TaskProxy proxy = GetProxy<TaskProxy>();
		TaskData taskData = proxy.GetTaskData(taskId);
		if (taskData == null)
		{
			return string.Empty;
		}
		// Returns the description attached to the StatisticsType member whose name matches the
		// task's mission value; an unknown task gives an empty string.
		return EnumHandler.GetDescription(typeof(StatisticsType), taskData.mission.ToString());
	}

	public static Vector3 NGUIPositionToWorld(Vector3 position)
	{
		UIRoot uIRoot = UIRoot.list[0];
		// Transforms the point into the local space of the first registered UIRoot.
		return uIRoot.transform.InverseTransformPoint(position);
	}

	public static Vector3 WorldToNGUIPosition(Vector3 position)
	{
		// Projects through the main camera to screen space and then back out through the first
		// NGUI camera; z is flattened to 0 so the result lies on the UI plane.
		Vector3 vector = Camera.main.WorldToScreenPoint(position);
		vector = UICamera.list[0].camera.ScreenToWorldPoint(vector);
		vector.z = 0f;
		return new Vector3(vector.x, vector.y, vector.z);
	}

	public static void SetUITransformColor(Transform t, Color color)
	{
		UIBasicSprite[] componentsInChildren = t.GetComponentsInChildren<UIBasicSprite>(true);
		foreach (UIBasicSprite uIBasicSprite in componentsInChildren)
		{
			uIBasicSprite.color = color;
		}
	}

	public static void ScaleParticleSystem(GameObject gameObj, float scale)
	{
		// The factor is the target scale divided by the current x scale. With local x 2 and target
		// 1 the factor is 0.5, so every system's start size, start rotation and local scale are
		// halved, and then the root is set to (1, 1, 1). Without particle systems the root is left
		// unchanged.
		float x = gameObj.transform.localScale.x;
		float num = scale / x;
		bool flag = false;
		ParticleSystem[] componentsInChildren = gameObj.GetComponentsInChildren<ParticleSystem>(true);
		foreach (ParticleSystem particleSystem in componentsInChildren)
		{
			flag = true;
			particleSystem.startSize *= num;
			particleSystem.startRotation *= num;
			particleSystem.transform.localScale *= num;
		}
		if (flag)
		{
			gameObj.transform.localScale = new Vector3(scale, scale, 1f);
		}
	}

	public static BaseObject FindFarthestUnit(Vector3 position, float region)
	{
		// Searches a fixed 800-unit sphere on the Enemy layer. Only live, visible enemies with a
		// larger x than position qualify, and the one with the greatest x wins.
		Collider[] array = Physics.OverlapSphere(position, 800f, 1 << LayerMask.NameToLayer("Enemy"));
		BaseObject baseObject = null;
		for (int i = 0; i < array.Length; i++)
		{
			Collider collider = array[i];
			BaseObject component = collider.GetComponent<BaseObject>();
			if (!(component != null) || component.IsDead() || !component.IsVisible || !(component.transform.position.x > position.x))
			{
				continue;
			}
			if (baseObject == null)
			{
				baseObject = component;
				continue;
			}
			if (component.transform.position.x > baseObject.transform.position.x)
			{
				baseObject = component;
			}
		}
		return baseObject;
	}

	public static BaseObject FindNearestUnit(Vector3 position, float region)
	{
		// Uses the same filter as FindFarthestUnit: enemies within 800 units that are alive,
		// visible and further along x than position.
		Collider[] array = Physics.OverlapSphere(position, 800f, 1 << LayerMask.NameToLayer("Enemy"));
		BaseObject baseObject = null;
		for (int i = 0; i < array.Length; i++)
		{
			Collider collider = array[i];
			BaseObject component = collider.GetComponent<BaseObject>();
			if (!(component != null) || component.IsDead() || !component.IsVisible || !(component.transform.position.x > position.x))
			{
				continue;
			}
			if (baseObject == null)
			{
				baseObject = component;
				continue;
			}
			if (component.transform.position.x < baseObject.transform.position.x)
			{
				baseObject = component;
			}
		}
		return baseObject;
	}

	public static float GetPublicValue(int configID)
	{
		return GetProxy<PublicTConfigProxy>().GetPublicValueById(configID);
	}

	public static int GetDiamondByGold(int gold)
	{
		// The config value at id 33 acts as gold per diamond, and the result is rounded up: 250
		// gold at 100 per diamond costs ceil(2.5) = 3 diamonds.
		float publicValue = GetProxy<PublicTConfigProxy>().GetPublicValueById(33);
		return Mathf.CeilToInt((float)gold / publicValue);
	}

	public static void SendResSyn(List<int> list)
	{
		// Types 7 and 8 each request their own sync message, and every other type requests the
		// user-properties update; duplicate entries send duplicate requests.
		foreach (int item in list)
		{
			if (item == 7)
			{
				SendMsg("2001");
			}
			else if (item == 8)
			{
				SendMsg("3001");
			}
			else
			{
				SendUpdteUserPro();
			}
		}
	}

	public static void RefreshSpeedScaleByDistance(int distance)
	{
		// Distance is clamped to 2500, bucketed per 100 and fed to a quadratic. Distance 1234
		// gives bucket 12 and (-0.217*144 + 21.08*12)/412 ≈ 0.538; at the clamp, bucket 25 gives ≈
		// 0.950.
		distance = Mathf.Min(distance, 2500);
		int num = Mathf.FloorToInt((float)distance * 1f / 100f);
		float num2 = Mathf.Pow(num, 2f);
		GlobalVariables.speedUpScale = Mathf.Min((-0.217f * num2 + 21.08f * (float)num) / 412f, 1.21f);
	}

	public static void SetPartShow(AtlasRegionAttacher attacher, string headRes, string handRes, string footRes)
	{
		List<AtlasRegionAttacher.SlotRegionPair> list = new List<AtlasRegionAttacher.SlotRegionPair>();
		AtlasRegionAttacher.SlotRegionPair slotRegionPair = null;
		// Only an empty string skips a part. Hand and foot resources expand to separate left and
		// right regions, so handRes "h1" becomes "h1_l" and "h1_r". The whole attachments array is
		// replaced, so a skipped part loses any earlier attachment.
		if (!string.Empty.Equals(headRes))
		{
			slotRegionPair = new AtlasRegionAttacher.SlotRegionPair();
			slotRegionPair.slot = "tou_point";
			slotRegionPair.region = headRes;
			list.Add(slotRegionPair);
		}
		if (!string.Empty.Equals(handRes))
		{
			slotRegionPair = new AtlasRegionAttacher.SlotRegionPair();
			slotRegionPair.slot = "l_shou_point";
			slotRegionPair.region = $"{handRes}_l";
			list.Add(slotRegionPair);
			slotRegionPair = new AtlasRegionAttacher.SlotRegionPair();
			slotRegionPair.slot = "r_shou_point";
			slotRegionPair.region = $"{handRes}_r";
			list.Add(slotRegionPair);
		}
		if (!string.Empty.Equals(footRes))
		{
			slotRegionPair = new AtlasRegionAttacher.SlotRegionPair();
			slotRegionPair.slot = "l_jiao_point";
			slotRegionPair.region = $"{footRes}_l";
			list.Add(slotRegionPair);
			slotRegionPair = new AtlasRegionAttacher.SlotRegionPair();
			slotRegionPair.slot = "r_jiao_point";
			slotRegionPair.region = $"{footRes}_r";
			list.Add(slotRegionPair);
		}
		attacher.attachments = list.ToArray();
	}

	public static void SetItemSprite(UISprite spr, ItemData data)
	{
		if (spr != null)
		{
			string description = EnumHandler.GetDescription(typeof(ItemType), data.itemtype.ToString());
			SetSprite(spr, description, data.iconSmall);
		}
	}

	public static void SetCardSprite(UISprite spr, CardData data)
	{
		string exDescription = EnumHandler.GetExDescription(typeof(CardType), data.type.ToString());
		SetSprite(spr, exDescription, data.cardIcon);
	}

	public static void SetSprite(UISprite spr, string atlasname, string spritename)
	{
		if (!(spr == null))
		{
			// When the sprite already uses the named atlas, only the sprite name changes.
			// Otherwise the atlas prefab is packed asynchronously and both atlas and sprite name
			// are assigned in the callback, so the old sprite stays visible until loading
			// finishes.
			if (spr.atlas != null && spr.atlas.name == atlasname)
			{
				spr.spriteName = spritename;
			}
			else
			{
				HPrefabPacker.PackPrefab(atlasname, delegate(GameObject prefab)
				{
					spr.atlas = prefab.GetComponent<UIAtlas>();
					spr.spriteName = spritename;
				}, null, 2, false);
			}
		}
	}

	public static void BuyTili(string preTip = null)
	{
		// With PushGift 1, gifts 3 and then 4 are checked, and the first configured one the player
		// does not own opens a gift panel whose action opens the stamina shop. That path returns
		// before the analytics event; any other PushGift value goes straight to the shop.
		if (GlobalVariables.PushGift > 0)
		{
			int[] array = new int[2] { 3, 4 };
			GiftProxy proxy = GetProxy<GiftProxy>();
			int[] array2 = array;
			foreach (int num in array2)
			{
				GiftData data = proxy.GetData(num);
				if (data != null && !GetProxy<RoleProxy>().IsContainGift(data.propId) && GlobalVariables.PushGift == 1)
				{
					OpenPanel(WindowID.WindowID_GiftPanel, new GiftPanelInfo
					{
						id = num,
						action = delegate
						{
							OpenPanel(WindowID.WindowID_ShopPanel, ShopType.TL);
						}
					});
					return;
				}
			}
		}
		OpenPanel(WindowID.WindowID_ShopPanel, ShopType.TL);
		DCEvent.onEvent("PromptBuyTili");
	}

	public static void ExpendResource(int type, int value)
	{
		RoleData roleData = GetRoleData();
		// The local RoleData changes before the server is told, and value is added, so spending
		// needs a negative value. An unlisted type changes nothing locally but is still sent as a
		// short type plus an int value under message 1045.
		switch ((ResEnum)type)
		{
		case ResEnum.Gold:
			roleData.gold += value;
			break;
		case ResEnum.Diamond:
			roleData.diamond += value;
			break;
		case ResEnum.Tili:
			roleData.power += value;
			break;
		case ResEnum.RedDiamond:
			roleData.rdiamond += value;
			break;
		}
		ByteArray byteArray = new ByteArray();
		UnitySocket.EnCodeMsg.EncodeShort(byteArray, (short)type);
		UnitySocket.EnCodeMsg.EncodeInt(byteArray, value);
		SendByteArrayMsg("1045", byteArray);
	}

	public static bool CheckEnoughMoney(int type, int value)
	{
		RoleData roleData = GetRoleData();
		// Types 1, 2 and 4 map to gold, diamond and power; any other type reports not enough.
		switch (type)
		{
		case 1:
			return roleData.gold >= value;
		case 2:
			return roleData.diamond >= value;
		case 4:
			return roleData.power >= value;
		default:
			return false;
		}
	}

	public static void PopResUnenoughTip(int type = 2, int needvalue = 0, Action action = null, bool isGoZs = true)
	{
		// A gold shortage offers a diamond exchange, and text 7048 is formatted with {0} as the
		// gold needed, {1} as the diamond cost and {2} as a line break. On confirm, diamonds are
		// rechecked at that moment: enough sends 1023 with the diamond count and runs action,
		// otherwise the shop gift panel opens.
		if (type == 1)
		{
			DCEvent.onEvent("PromptExchangGold");
			int diamondByGold = GetDiamondByGold(needvalue);
			string text = GetPublicText(7048);
			string content = string.Format(text, needvalue, diamondByGold, "\n");
			OpenPanel(WindowID.WindowID_ExpensePopPanel, ExpensePanelData.Create(2, diamondByGold, content, delegate
			{
				if (CheckEnoughMoney(2, diamondByGold))
				{
					SendMsg("1023", diamondByGold);
					if (action != null)
					{
						action();
					}
					DCEvent.onEvent("ExchangGold", "钻石兑换金币界面");
				}
				else
				{
					OpenPanel(WindowID.WindowID_ShopGiftPanel, isGoZs);
				}
			}, null, "确定"));
		}
		else if (type == 2)
		{
			// For a diamond shortage, ForcePushDiamondGift 1 opens the gift shop and any other
			// value opens the no-money panel; types other than 1 and 2 show nothing.
			if (GlobalVariables.ForcePushDiamondGift == 1)
			{
				OpenPanel(WindowID.WindowID_ShopGiftPanel, isGoZs);
			}
			else
			{
				OpenPanel(WindowID.WindowID_NomoneyPanel, isGoZs);
			}
		}
	}

	public static void Shuffle<T>(ref List<T> array)
	{
		// Fisher–Yates shuffle in place: position i swaps with a random index in [i, count). The
		// Random is seeded by time on each call.
		if (array.Count > 1)
		{
			System.Random random = new System.Random();
			int count = array.Count;
			for (int i = 0; i < count; i++)
			{
				int index = random.Next(i, count);
				T value = array[i];
				array[i] = array[index];
				array[index] = value;
			}
		}
	}

	public static void PlaySceneEffect(string effectName, Vector3 position)
	{
		// Creates the effect root on demand so the cache exists before the first effect plays.
		if (m_EffectCache == null)
		{
			GetEffectRoot();
		}
		if (m_EffectCache != null)
		{
			m_EffectCache.PlaySceneEffect(effectName, position);
		}
	}

	public static void ClearSceneRoot()
	{
		// Needs the effect cache to exist, otherwise Clear throws. Afterwards every scene root
		// getter builds a new object, while the UI root cache is kept.
		m_EffectCache.Clear();
		m_EffectCache = null;
		m_EffectRoot = null;
		m_ButtleRoot = null;
		m_ClipRoot = null;
	}

	public static Transform FindChildTransform(Transform parent, string childName)
	{
		// Searches the whole subtree, inactive objects included, and returns the first name match
		// in hierarchy order, starting with parent itself.
		Transform[] componentsInChildren = parent.GetComponentsInChildren<Transform>(true);
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			if (componentsInChildren[i].name == childName)
			{
				return componentsInChildren[i];
			}
		}
		return null;
	}

	public static int GenerateEnemyGroupId()
	{
		m_FlyEnemyGroupId++;
		return m_FlyEnemyGroupId;
	}

	public static void ShowAffPanel(string info, Action<bool> action, Action<bool> action2 = null)
	{
		OpenPanel(WindowID.WindowID_AffirmPanel, ConfirmWindowData.Create(info, action, action2));
	}

	public static string GetPublicText(int Id)
	{
		PublicTextData publicTextData = GetProxy<PublicTConfigProxy>().GetPublicTextData(Id);
		if (publicTextData != null)
		{
			return publicTextData.val;
		}
		return string.Empty;
	}

	public static void OpenPanel(WindowID wid, object obj = null, bool cancelRefreshSequce = false)
	{
		// Panels open through the OPEN_PANEL notification, while ClosePanel calls UIController
		// directly.
		SendNotification("OPEN_PANEL", new OpenPanelInfo
		{
			windowId = wid,
			data = obj,
			cancelRefresh = cancelRefreshSequce
		});
	}

	public static void ClosePanel(WindowID wid, Action onCompleted = null)
	{
		UIController.GetInstance().HideWindow(wid, onCompleted);
	}

	public static int GetRandomInt(int min, int max)
	{
		// Four cryptographic random bytes seed a fresh Random. Next returns a value in [min, max)
		// and throws if min is greater than max.
		byte[] array = new byte[4];
		RNGCryptoServiceProvider rNGCryptoServiceProvider = new RNGCryptoServiceProvider();
		rNGCryptoServiceProvider.GetBytes(array);
		int seed = BitConverter.ToInt32(array, 0);
		return new System.Random(seed).Next(min, max);
	}

	public static void OpenAchPanel(int id, AchiType type)
	{
		// ITEM looks up items, TASK looks up tasks, and any other type looks up the role config;
		// the panel receives id and data as a two-element object array.
		BaseConfig data;
		if (type == AchiType.ITEM)
		{
			data = GetProxy<ItemProxy>().GetData(id);
		}
		else if (type == AchiType.TASK)
		{
			data = GetProxy<TaskProxy>().GetTaskData(id);
		}
		else
		{
			data = GetProxy<RoleProxy>().GetData(id);
		}
		if (data != null)
		{
			OpenPanel(WindowID.WindowID_AchieveTipsPanel, new object[2] { id, data });
		}
	}

	public static bool OpenGiftPanel(GiftShowType type, Action closeAction = null)
	{
		// No gift is offered during the guide. Otherwise the order list for type is walked and the
		// first configured, unowned gift opens; the return value tells whether a panel was opened.
		if (GlobalVariables.InGuide)
		{
			return false;
		}
		GiftProxy proxy = GetProxy<GiftProxy>();
		GiftOrderData giftOrderData = proxy.GetGiftOrderData((int)type);
		if (giftOrderData == null)
		{
			return false;
		}
		foreach (GiftOrder giftOrderList in giftOrderData.GetGiftOrderList)
		{
			int id = giftOrderList.Id;
			GiftData data = proxy.GetData(id);
			if (data == null || GetProxy<RoleProxy>().IsContainGift(data.propId))
			{
				continue;
			}
			OpenPanel(WindowID.WindowID_GiftPanel, new GiftPanelInfo
			{
				id = id,
				action = closeAction
			});
			return true;
		}
		return false;
	}

	public static string GenerateBlockName(int index)
	{
		// Pads the index to three digits: 7 gives cj_007, 42 gives cj_042 and 123 gives cj_123.
		if (index < 10)
		{
			return "cj_00" + index;
		}
		if (index < 100)
		{
			return "cj_0" + index;
		}
		return "cj_" + index;
	}
}
