using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 打包的Asset,用于保存和加载组装场景信息的类
/// </summary>
public class PackSceneItemData
{
    /// <summary>
    /// 该物体的名字
    /// </summary>
    public string m_ItemName;

    /// <summary>
    /// 该资源的类型 
    /// </summary>
    public ResType m_Type = ResType.PREFAB;

    /// <summary>
    /// 默认是否激活
    /// </summary>
    public bool m_Active;
    /// <summary>
    /// 局部坐标
    /// </summary>
    public Vector3 m_LocalPosition;
    /// <summary>
    /// 局部旋转
    /// </summary>
    public Quaternion m_LocalRotation;
    /// <summary>
    /// 局部大小
    /// </summary>
    public Vector3 m_LocalScale;
    /// <summary>
    /// 父节点的名称
    /// </summary>
    public string m_ParentName;

    /// <summary>
    /// 附加的脚本及数据
    /// </summary>
    public List<ScriptConfig> m_AttachScriptList;

    public List<LightMapInfo> m_LightMapList;
}


public class LightMapInfo
{
    public Vector4 m_TillingOffset = new Vector4();
    public int m_LightMapIndex;
    public string m_ObjectPath;
}
