using System;
using UnityEngine;

/// <summary>
/// 加载下载资源的请求
/// </summary>
public class RequestItem
{
    public int m_Priority;      //优先级
	public int m_LoadPriority;  //加载队列的优先级
    public string m_ResName;    //资源名字
    public string m_Path;       //资源的路径
    public int m_iRetryCount;   //请求重试的次数
    public Action<String, WWW> LoadSuccess;
    public Action<String> LoadFaild;
}
