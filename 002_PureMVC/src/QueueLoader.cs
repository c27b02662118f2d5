/*
 * Loads queued resources one at a time. DoLoader takes the head of the queue, and both the success
 * and failure callbacks report through LoadComplete and then start the next load, until the queue
 * is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class QueueLoader : Singleton<QueueLoader>
{
	public void PushLoader(QueueLoadData data)
	{
		this.loadQueue.Enqueue(data);
		// Counts every push and is never lowered, so progress is TotalLoadNum minus CurLoadNum.
		this.totalNum++;
	}

	public int TotalLoadNum
	{
		get
		{
			return this.totalNum;
		}
	}

	public int CurLoadNum
	{
		get
		{
			return this.loadQueue.Count;
		}
	}

	public void DoLoader(Action<bool> LoadComplete)
	{
		// On an empty queue LoadComplete is not called at all.
		if (this.loadQueue.Count <= 0)
		{
			return;
		}
		QueueLoadData ld = this.loadQueue.Dequeue();
		Singleton<ResourceManager>.instance.ReqResource(ld.resName, ld.type, delegate(HResource resource)
		{
			ld.resAction(resource);
			if (ld.type == ResType.KResourceTypeBin || ld.type == ResType.KResourceTypeRaw)
			{
				// Bin and Raw resources are destroyed right after resAction, so the action must
				// take what it needs before returning.
				Singleton<ResourceManager>.instance.DestoryRes(resource.m_ResourceName, false);
			}
			LoadComplete(true);
			this.DoLoader(LoadComplete);
		}, delegate(HResource resource)
		{
			Debug.LogError("资源加载失败:" + resource.m_ResourceName);
			LoadComplete(false);
			this.DoLoader(LoadComplete);
		}, 3);
	}

	private int totalNum;

	private Queue<QueueLoadData> loadQueue = new Queue<QueueLoadData>();
}
