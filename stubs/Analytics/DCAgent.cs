// Stand-in for the DataEye analytics SDK's static facade classes (DCAgent, DCEvent, DCLevels, DCItem, DCAccount,
// DCConfigParams; global namespace): nothing is sent anywhere; each call is recorded in DCAgent.calls, online
// parameters answer their defaults, and DCConfigParams.update calls the registered object's method back.
using System.Collections.Generic;
using UnityEngine;

public class DCAgent
{
	static readonly DCAgent instance = new DCAgent();
	public static readonly List<string> calls = new List<string>();

	internal static void Record(string call, params object[] args)
	{
		calls.Add(call + "(" + string.Join(",", args) + ")");
	}

	public static DCAgent getInstance()
	{
		return instance;
	}

	public static void setDebugMode(bool mode)
	{
		Record("DCAgent.setDebugMode", mode);
	}

	public void initWithAppIdAndChannelId(string appId, string channelId)
	{
		Record("DCAgent.initWithAppIdAndChannelId", appId, channelId);
	}

	// The SDK has made no device id of its own here: empty, so callers take their own.
	public static string getUID()
	{
		return string.Empty;
	}
}

public class DCEvent
{
	public static void onEvent(string id)
	{
		DCAgent.Record("DCEvent.onEvent", id);
	}

	public static void onEvent(string id, string label)
	{
		DCAgent.Record("DCEvent.onEvent", id, label);
	}

	public static void onEventDuration(string id, string label, long duration)
	{
		DCAgent.Record("DCEvent.onEventDuration", id, label, duration);
	}
}

public class DCLevels
{
	public static void begin(string levelId)
	{
		DCAgent.Record("DCLevels.begin", levelId);
	}

	public static void complete(string levelId)
	{
		DCAgent.Record("DCLevels.complete", levelId);
	}

	public static void fail(string levelId, string failPoint)
	{
		DCAgent.Record("DCLevels.fail", levelId, failPoint);
	}
}

public class DCItem
{
	public static void buy(string itemId, string itemType, int itemCount, long virtualCurrency, string currencyType, string consumePoint)
	{
		DCAgent.Record("DCItem.buy", itemId, itemType, itemCount, virtualCurrency, currencyType, consumePoint);
	}

	public static void buyInLevel(string itemId, string itemType, int itemCount, long virtualCurrency, string currencyType, string consumePoint, string levelId)
	{
		DCAgent.Record("DCItem.buyInLevel", itemId, itemType, itemCount, virtualCurrency, currencyType, consumePoint, levelId);
	}
}

public class DCAccount
{
	public static void addTag(string tag, string subTag)
	{
		DCAgent.Record("DCAccount.addTag", tag, subTag);
	}

	public static void setLevel(int level)
	{
		DCAgent.Record("DCAccount.setLevel", level);
	}
}

public class DCConfigParams
{
	static string callbackObject, callbackMethod;

	public static void setUpdateCallBack(string gameObjectName, string funcName)
	{
		callbackObject = gameObjectName;
		callbackMethod = funcName;
	}

	// No online parameters arrive here: the update ends at once and the registered method is told.
	public static void update()
	{
		DCAgent.Record("DCConfigParams.update");
		GameObject go = callbackObject != null ? GameObject.Find(callbackObject) : null;
		if (go != null)
		{
			go.SendMessage(callbackMethod);
		}
	}

	public static int getParameterInt(string key, int defaultValue)
	{
		return defaultValue;
	}

	public static string getParameterString(string key, string defaultValue)
	{
		return defaultValue;
	}
}
