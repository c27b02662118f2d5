/*
 * Records when a wait for one message id began and reports whole seconds elapsed since then, using
 * local time.
 */
using System;
using UnityEngine;

public class RespondMsg
{
	public RespondMsg(int Id)
	{
		this.msgId = Id;
		this.resTime = DateTime.Now;
	}

	public int GetIntervalTime
	{
		get
		{
			return (int)(DateTime.Now - this.resTime).TotalSeconds;
		}
	}

	public bool GetIsReach
	{
		get
		{
			// Uses >= 5, while RespondHandler's timeout check uses > 5.
			return (float)this.GetIntervalTime >= 5f;
		}
	}

	public DateTime resTime;

	public int msgId;
}
