/*
 * Describes how one prefab is assembled from asset bundles, and reads that description from XML.
 * ParseXML walks the root element's children by tag. MainAssetBundle sets the main bundle name.
 * DepAssetBundleList fills the dependency list and derives animation name mappings.
 * CustomizedComponentList builds one ScriptConfig, with its field values, per child. Unrecognised
 * tags are skipped, and a config object is returned even when none of the tags appear;
 * HPrefabPacker caches it and uses it to request bundles and reattach scripts.
 */
using UnityEngine;
using System.Xml;
using System.Xml.Schema;
using System;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// 每一个AssetBundle打包的配置类
/// </summary>
public class AssetBundleConfig
{
    /// <summary>
    /// AssetBunlde的配置文件名字
    /// </summary>
    public string m_FileName;
    /// <summary>
    /// AssetBundle资源名
    /// </summary>
    public string m_MainAssetBundleName;
    /// <summary>
    /// 依赖AssetBundel名字列表
    /// </summary>
    public List<string> m_DepAssetBundleNameList;
    /// <summary>
    /// 关联脚本对象
    /// </summary>
    public List<ScriptConfig> m_AttachScriptList;
    /// <summary>
    /// 动画类型,对于动画资源的特殊处理 
    /// </summary>
    public Dictionary<string, string> m_AnimationDic;


    /// <summary>
    /// Creates the three collections up front so ParseXML can add to them directly.
    /// </summary>
    public AssetBundleConfig()
    {
        m_DepAssetBundleNameList = new List<string>();
        m_AttachScriptList = new List<ScriptConfig>();
        m_AnimationDic = new Dictionary<string, string>();
    }

    #region 加载Config XML

    /// <summary>
    /// 读取XML的配置文件 
    /// </summary>
    /// <param name="strXML"></param>
    /// <returns></returns>
    public static AssetBundleConfig ParseXML(string strXML)
    {
        Mono.Xml.SecurityParser parser = new Mono.Xml.SecurityParser();
        parser.LoadXml(strXML);
        System.Security.SecurityElement root = parser.ToXml();
        AssetBundleConfig config = new AssetBundleConfig();
        // The root Name attribute becomes the key HPrefabPacker caches this config under.
        config.m_FileName = root.Attribute("Name");
        System.Collections.ArrayList nodes = root.Children;

        System.Collections.ArrayList listDep = null;
        System.Security.SecurityElement node = null;
        System.Security.SecurityElement nodeCustomized = null;
        System.Collections.ArrayList listCustomized = null;


        for (int i = 0; i < nodes.Count; i++)
        {
            node = nodes[i] as System.Security.SecurityElement;
            if (node.Tag == "MainAssetBundle")
            {
                config.m_MainAssetBundleName = node.Attribute("Name");
            }

            else if (node.Tag == "DepAssetBundleList")
            {
                // An element with no children gives a null Children list, so an empty list is used
                // and the loop runs zero times.
                listDep = node.Children ?? new System.Collections.ArrayList();
                for (int j = 0; j < listDep.Count; j++)
                {
                    string strDepName = (listDep[j] as System.Security.SecurityElement).Attribute("Name");
                    config.m_DepAssetBundleNameList.Add(strDepName);

                    // Example: for "AnimationSet_Role_Run.ab" the key is the text after the last
                    // '_' up to the first '.', "Run", and the value is the name without
                    // "AnimationSet_" up to the first '.', "Role_Run". A later dependency with the
                    // same key overwrites the earlier value.
                    if (strDepName.Contains("AnimationSet"))
                    {
                        try
                        {
                            string[] arrStr = strDepName.Split('_');
                            string key = arrStr[arrStr.Length - 1];
                            key = key.Split('.')[0];

                            string value = strDepName.Replace("AnimationSet_", string.Empty);
                            value = value.Split('.')[0];

                            config.m_AnimationDic[key] = value;
                        }
                        catch (Exception e)
                        {
                            // A malformed name is logged and gets no mapping, but it has already
                            // been added to the dependency list above.
                            Debug.LogError("parse animaiton name error:" + e.Message);
                        }
                    }
                }
            }
            else if (node.Tag == "CustomizedComponentList")
            {
                listCustomized = node.Children ?? new System.Collections.ArrayList();
                for (int j = 0; j < listCustomized.Count; j++)
                {
                    nodeCustomized = listCustomized[j] as System.Security.SecurityElement;
                    ScriptConfig item = new ScriptConfig();
                    item.m_ClassName = nodeCustomized.Attribute("ComponentName");
                    item.m_GameObjectName = nodeCustomized.Attribute("GameObjectName");
                    string strIsActive = nodeCustomized.Attribute("IsActive");
                    // Only the exact lowercase "true" activates; any other non-empty value sets
                    // false, and a missing attribute leaves the ScriptConfig's own value.
                    if (!string.IsNullOrEmpty(strIsActive))
                    {
                        item.m_bIsActive = strIsActive.Equals("true") ? true : false;
                    }

                    // Every attribute of the first CustomizedComponentInfo child is copied as a
                    // string field/value pair; Hashtable keys are unique, so Add meets no
                    // duplicates within one element.
                    System.Security.SecurityElement nodeInfo = nodeCustomized.SearchForChildByTag("CustomizedComponentInfo");
                    if (nodeInfo != null)
                    {
                        Hashtable attr = nodeInfo.Attributes;
                        if (attr != null)
                        {
                            foreach (string key in attr.Keys)
                            {
                                item.m_FieldDic.Add(key, attr[key].ToString());
                            }
                        }
                    }

                    config.m_AttachScriptList.Add(item);
                }
            }
        }
        return config;
    }
    #endregion
}
