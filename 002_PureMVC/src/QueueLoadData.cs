/*
 * Describes one queued load: resource name, type and the callback that receives the loaded
 * resource.
 */
using System;

public class QueueLoadData
{
	/// <summary>
	/// Bin names get ".txt" appended, so "hero" becomes "hero.txt"; other types keep the name.
	/// </summary>
	public static QueueLoadData Create(string name, ResType type, Action<HResource> action)
	{
		return new QueueLoadData
		{
			resAction = action,
			resName = ((type != ResType.KResourceTypeBin) ? name : string.Format("{0}.txt", name)),
			type = type
		};
	}

	public string resName;

	public ResType type;

	public Action<HResource> resAction;
}
