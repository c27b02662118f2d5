/*
 * Turns a tab-separated text table into a dictionary of objects keyed by an integer id.
 * ParseConfig walks the rows through TabSplitFile, skips the first row as a header, and hands each
 * later row to ParseLine. ParseLine fills the public instance fields of a new T by reflection, in
 * the order GetFields returns them. Results that are BaseConfig get Init called before they are
 * stored.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

public class ConfigTools
{
    /// <summary>
    /// 解析配置工具
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="configStr"></param>
    /// <returns></returns>
    public static Dictionary<int, T> ParseConfig<T>(String configStr) where T : new()
    {
        Dictionary<int, T> mDict = new Dictionary<int, T>();

        if (!String.IsNullOrEmpty(configStr))
        {
            TSFLineIterator iterator = null;
            int lines = 0;
            TabSplitFile tsf = new TabSplitFile(configStr);
            try
            {
                while ((iterator = tsf.GetNext()) != null)
                {
                    // Row 1 is a header. Rows are counted from 1 so that error logs report the row
                    // number.
                    if (++lines > 1)
                    {
                        int key = 0;
                        T hData = ParseLine<T>(iterator, out key);
                        if (hData is BaseConfig)
                        {
                            (hData as BaseConfig).Init();
                        }

                        // A zero key is logged and the row dropped; this includes a failed row,
                        // which returns key 0. A repeated key overwrites the earlier row.
                        if (key != 0)
                        {
                            mDict[key] = hData;
                        }
                        else
                        {
                            UnityEngine.Debug.LogError("key is not found," + typeof(T).ToString() + "," + lines + "行");
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any exception stops parsing, but rows already stored are still returned.
                UnityEngine.Debug.LogError(e.Message + ":" + typeof(T).ToString() + "," + lines + "行");
            }
        }
        return mDict;
    }

    private static T ParseLine<T>(TSFLineIterator iterator, out int key) where T : new()
    {
        String fieldname = String.Empty;
        try
        {
            key = 0;
            // Value types start from their default and reference types from a new instance.
            T tmpObj = default(T) != null ? default(T) : new T();
            Type type = tmpObj.GetType();
            FieldInfo[] fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];
                if (field == null)
                {
                    continue;
                }
                fieldname = field.Name;
                TypeCode fieldType = Type.GetTypeCode(field.FieldType);
                // Only int, float and string fields read a column. Fields of any other type are
                // skipped without consuming one, so the columns must match just those fields in
                // order.
                switch (fieldType)
                {
                    case TypeCode.Int32:
                        int intValue = iterator.GetInt();
                        // The key is taken only when the first field is an int.
                        if (i == 0)//0 为key
                        {
                            key = intValue;
                        }
                        field.SetValue(tmpObj, intValue);
                        break;
                    case TypeCode.Single:
                        float floatValue = iterator.GetFloat();
                        field.SetValue(tmpObj, floatValue);
                        break;
                    case TypeCode.String:
                        String strValue = iterator.GetString();
                        {
                            //如果为配置为0，则默认为空字符串
                            if ("0".Equals(strValue))
                            {
                                strValue = String.Empty;
                            }
                        }
                        field.SetValue(tmpObj, strValue);
                        break;
                }
            }
            return tmpObj;

        }
        catch (Exception e)
        {
            // Logs which field was being read, then reports key 0 so the caller drops the row.
            UnityEngine.Debug.LogError(fieldname + "----" + e.ToString());
            key = 0;
            return default(T);
        }
    }
}
