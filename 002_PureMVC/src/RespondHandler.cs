/*
 * Tracks message ids the client is waiting on, each stamped with the time it was added.
 * MessageHandler clears the list when any message arrives and treats an entry older than five
 * seconds as a timeout. Every access locks the shared static list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnitySocket;

public class RespondHandler
{
	public static RespondHandler GetInstance()
	{
		if (RespondHandler.obj == null)
		{
			RespondHandler.obj = new RespondHandler();
		}
		return RespondHandler.obj;
	}

	/// <summary>
	/// Returns true when the id was already pending; the duplicate is not added and the first start
	/// time stays.
	/// </summary>
	public bool AddRespond(int msgId)
	{
		RespondMsg item = new RespondMsg(msgId);
		bool flag = false;
		lock (RespondHandler.list)
		{
			flag = RespondHandler.list.Exists((RespondMsg msg) => msg.msgId == msgId);
			if (!flag)
			{
				RespondHandler.list.Add(item);
			}
		}
		return flag;
	}

	public void RemoveRespond(int msgId)
	{
		lock (RespondHandler.list)
		{
			if (RespondHandler.list.Count > 0)
			{
				RespondHandler.list.RemoveAll((RespondMsg msg) => msg.msgId == msgId);
			}
		}
	}

	public void RemoveAllRespond()
	{
		lock (RespondHandler.list)
		{
			if (RespondHandler.list.Count > 0)
			{
				RespondHandler.list.Clear();
			}
		}
	}

	public bool ExistsTimeOutMsg()
	{
		bool result = false;
		lock (RespondHandler.list)
		{
			// GetIntervalTime truncates to whole seconds, so 5.9 s reads as 5 and an entry only
			// times out after 6 full seconds.
			result = RespondHandler.list.Exists((RespondMsg msg) => (float)msg.GetIntervalTime > 5f);
		}
		return result;
	}

	private static List<RespondMsg> list = new List<RespondMsg>();

	private static RespondHandler obj;
}
