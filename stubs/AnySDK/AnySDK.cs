// Stand-in for the AnySDK payment, login, share and push SDK (namespace anysdk). No store or service exists here:
// every pay request is answered unpaid (code 1, failed) on a later frame through the pay listener, a share
// likewise as failed through the share listener, user-plug-in calls answer through the user listener with
// nothing done, and push starts nothing. Only test code may set AnySDKIAP.answerPaid to have payments answered paid.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace anysdk
{
	public class AnySDKParam
	{
		public readonly object value;

		public AnySDKParam()
		{
		}

		public AnySDKParam(int nValue)
		{
			value = nValue;
		}

		public AnySDKParam(float fValue)
		{
			value = fValue;
		}

		public AnySDKParam(bool bValue)
		{
			value = bValue;
		}

		public AnySDKParam(string strValue)
		{
			value = strValue;
		}
	}

	public class AnySDKUtil
	{
		// Result messages read "code=N&msg=TEXT", each value escaped as in a URL query.
		public static Dictionary<string, string> stringToDictionary(string message)
		{
			Dictionary<string, string> result = new Dictionary<string, string>();
			foreach (string pair in message.Split('&'))
			{
				int i = pair.IndexOf('=');
				if (i > 0)
				{
					result[pair.Substring(0, i)] = Uri.UnescapeDataString(pair.Substring(i + 1));
				}
			}
			return result;
		}

		internal static string Message(int code, string msg)
		{
			return "code=" + code + "&msg=" + Uri.EscapeDataString(msg);
		}

		// Calls the listener's method with the result on the next frame, as the SDK answers from its own side.
		internal static void Answer(MonoBehaviour listener, string functionName, int code, string msg)
		{
			if (listener != null)
			{
				listener.StartCoroutine(Later(listener, functionName, Message(code, msg)));
			}
		}

		static IEnumerator Later(MonoBehaviour listener, string functionName, string message)
		{
			yield return null;
			listener.SendMessage(functionName, message);
		}
	}

	// The listener that a plug-in answers through: its object and the name of the method that takes the result.
	public abstract class AnySDKListener
	{
		MonoBehaviour listener;
		string functionName;

		public void setListener(MonoBehaviour gameObject, string functionName)
		{
			listener = gameObject;
			this.functionName = functionName;
		}

		protected void Answer(int code, string msg)
		{
			AnySDKUtil.Answer(listener, functionName, code, msg);
		}
	}

	public class AnySDK
	{
		static readonly AnySDK instance = new AnySDK();

		public static AnySDK getInstance()
		{
			return instance;
		}

		public void init(string appKey, string appSecret, string privateKey, string authLoginServer)
		{
		}
	}

	public class AnySDKIAP : AnySDKListener
	{
		static readonly AnySDKIAP instance = new AnySDKIAP();

		// Test switch: when true, pay requests are answered paid (code 0). Default unpaid; only tests set it.
		public static bool answerPaid;

		public static AnySDKIAP getInstance()
		{
			return instance;
		}

		public void payForProduct(Dictionary<string, string> info, string pluginId = "")
		{
			if (answerPaid)
			{
				Answer(0, "paid");
			}
			else
			{
				Answer(1, "payment unavailable");
			}
		}

		// No pay plug-in offers extra functions here; nothing is done and nothing answers.
		public void callFuncWithParam(string functionName, AnySDKParam param, string pluginId = "")
		{
		}

		public void callFuncWithParam(string functionName, List<AnySDKParam> param, string pluginId = "")
		{
		}
	}

	public class AnySDKShare : AnySDKListener
	{
		static readonly AnySDKShare instance = new AnySDKShare();

		public static AnySDKShare getInstance()
		{
			return instance;
		}

		public void share(Dictionary<string, string> shareInfo)
		{
			Answer(1, "share unavailable");
		}
	}

	public class AnySDKUser : AnySDKListener
	{
		static readonly AnySDKUser instance = new AnySDKUser();

		public static AnySDKUser getInstance()
		{
			return instance;
		}

		// No user plug-in is present, so it supports no function.
		public bool isFunctionSupported(string functionName)
		{
			return false;
		}

		public void callFuncWithParam(string functionName, AnySDKParam param)
		{
			Answer(-1, functionName + " unavailable");
		}

		public void callFuncWithParam(string functionName, List<AnySDKParam> param)
		{
			Answer(-1, functionName + " unavailable");
		}
	}

	public class AnySDKPush
	{
		static readonly AnySDKPush instance = new AnySDKPush();

		public static AnySDKPush getInstance()
		{
			return instance;
		}

		// No push service here: nothing starts and nothing answers.
		public void callFuncWithParam(string functionName, AnySDKParam param)
		{
		}
	}
}
