/*
 * Plain item holding a name and a resource type that defaults to PREFAB, with a virtual Dispose
 * hook.
 */
using UnityEngine;

public class HResourceItem
{
	//资源的url
	public string m_ItemName;
	//资源的类型
	public ResType m_Type = ResType.PREFAB;
	
	public HResourceItem()
	{
	}
	~HResourceItem()
	{}
	
	public virtual void Dispose()
	{
	}
}
