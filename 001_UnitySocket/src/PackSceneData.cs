/*
 * Reads a scene layout from XML: first the root SceneName attribute, then one PackSceneItemData
 * per child of PrefabInstanceList. Each item carries its prefab name, type, parent name, local
 * transform, active flag, and light map entries taken from its own child elements. The static
 * helpers turn comma-separated number lists into floats, then into Vector3, Vector4 or Quaternion
 * values, logging and returning a zero value when the count is wrong. ParseXML leaves m_FileName
 * unset.
 */
using UnityEngine;
using System.Xml.Schema;
using System;
using System.Globalization;
using System.Collections;
using System.Collections.Generic;
using Mono.Xml;

/// <summary>
/// 从读取的XML文件中获得一个场景的信息
/// </summary>
public class PackSceneData
{
    public string m_FileName;
    public string m_SceneName;
    public List<PackSceneItemData> m_ChildResource = new List<PackSceneItemData>();

    #region 从XML中加载配置
    public static PackSceneData ParseXML(string strXML)
    {
        SecurityParser parse = new SecurityParser();
        parse.LoadXml(strXML);
        System.Security.SecurityElement rootElement = parse.ToXml();

        PackSceneData sceneData = new PackSceneData();

        sceneData.m_SceneName = rootElement.Attribute("SceneName");
        System.Security.SecurityElement node = rootElement.SearchForChildByTag("PrefabInstanceList");
        System.Collections.ArrayList nodes = node.Children;
        System.Security.SecurityElement instanceNode = null;
        System.Security.SecurityElement childInstanceNode = null;
        System.Collections.ArrayList childNodes = null;


        for (int i = 0; i < nodes.Count; i++)
        {
            instanceNode = nodes[i] as System.Security.SecurityElement;
            PackSceneItemData item = new PackSceneItemData();

            item.m_ItemName = instanceNode.Attribute("PrefabName");

            string type = (instanceNode.Attribute("Type"));
            // Only "Prefab" and "Other" are recognised; any other value keeps the PREFAB default
            // from PackSceneItemData.
            switch (type)
            {
                case ("Prefab"):
                    item.m_Type = ResType.PREFAB;
                    break;
                case ("Other"):
                    item.m_Type = ResType.OTHER;
                    break;
            }
            item.m_ParentName = instanceNode.Attribute("Parent");
            string localPosition = instanceNode.Attribute("LocalPosition");
            // A missing or malformed position logs a message and becomes Vector3.zero; the same
            // holds for the scale below.
            item.m_LocalPosition = GenerateVector3(ParseVector(localPosition));

            string localRotation = instanceNode.Attribute("LocalRotation");
            // The four numbers fill x, y, z and w in that order.
            item.m_LocalRotation = GenerateQuaternion(ParseVector(localRotation));

            string localScale = instanceNode.Attribute("LocalScale");
            item.m_LocalScale = GenerateVector3(ParseVector(localScale));

            string active = instanceNode.Attribute("Active");
            // The check is case-sensitive: only "True" makes the item active.
            item.m_Active = active.Equals("True") ? true : false;

            childNodes = instanceNode.Children;
            item.m_LightMapList = new List<LightMapInfo>();
            // Each child element is one light map entry for a sub-object addressed by ChildPath.
            for (int j = 0; j < childNodes.Count; j++)
            {
                childInstanceNode = childNodes[j] as System.Security.SecurityElement;
                LightMapInfo lightInfo = new LightMapInfo();
                // Convert.ToInt32 turns a missing attribute into 0 and throws on non-numeric text.
                lightInfo.m_LightMapIndex = Convert.ToInt32(childInstanceNode.Attribute("LightmapIndex"));
                lightInfo.m_ObjectPath = childInstanceNode.Attribute("ChildPath");
                string tillingOffset = childInstanceNode.Attribute("LightmapTilingOffset");
                lightInfo.m_TillingOffset = GenerateVector4(ParseVector((tillingOffset)));
                item.m_LightMapList.Add(lightInfo);
            }

            sceneData.m_ChildResource.Add(item);
        }

        return sceneData;
    }
    #endregion

    /// <summary>
    /// Splits on ',' and parses each piece with the invariant culture, so '.' is the decimal
    /// separator on any device locale; "1.5,0,-2" gives [1.5, 0, -2]. Null input, or any piece that
    /// fails to parse (including the empty piece after a trailing comma), returns null rather than
    /// a partial list.
    /// </summary>
    public static List<float> ParseVector(string strVector)
    {
        if (strVector == null)
        {
            return null;
        }

        string[] vecNmb = strVector.Split(',');
        List<float> list = new List<float>();

        for (int i = 0; i < vecNmb.Length; i++)
        {
            float nmb;
            if (float.TryParse(vecNmb[i], NumberStyles.Float, CultureInfo.InvariantCulture, out nmb))
            {
                list.Add(nmb);
            }
            else
            {
                return null;
            }
        }

        return list;
    }

    #region 生成新的数据类型
    public static Vector3 GenerateVector3(List<float> list_Value)
    {
        // Exactly three values are needed; the indexer maps 0, 1 and 2 to x, y and z.
        if (list_Value == null || list_Value.Count != 3)
        {
            Debug.Log("Generate Vector3 failed!");
            return Vector3.zero;
        }

        Vector3 resultPos = new Vector3();
        for (int i = 0; i < 3; i++)
        {
            resultPos[i] = list_Value[i];
        }
        return resultPos;
    }

    public static Vector4 GenerateVector4(List<float> list_Value)
    {
        // Exactly four values are required; on a mismatch the result is all zeros.
        if (list_Value.Count != 4)
        {
            Debug.Log("Generate Vector4 failed!");
            return new Vector4();
        }

        Vector4 resultPos = new Vector4();
        for (int i = 0; i < 4; i++)
        {
            resultPos[i] = list_Value[i];
        }
        return resultPos;
    }



    public static Quaternion GenerateQuaternion(List<float> list_Value)
    {
        // On a wrong count the result is the default struct with all four components 0.
        if (list_Value.Count != 4)
        {
            Debug.Log("Generate Quaternion failed!");
            return new Quaternion();
        }

        Quaternion resultPos = new Quaternion();
        for (int i = 0; i < 4; i++)
        {
            resultPos[i] = list_Value[i];
        }
        return resultPos;
    }

    #endregion
}
