/*
 * Stores a component's class name and its field values as strings, and reapplies them to a
 * GameObject. RecoverScript gets or adds the named component and matches each stored key against
 * that component's own declared fields. It converts each matching value through ConvertStringValue
 * and assigns it. Values that don't convert to a known type are bound instead to a same-named
 * child component through ScriptTools.BindComponent. Components that derive from
 * CustomizedComponent get OnInit after all fields are set.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public class ScriptConfig
{
    public string m_ClassName;
    public string m_GameObjectName;
    /// <summary>
    /// Maps a field name to its serialized value; a key must equal the field name exactly, case
    /// included.
    /// </summary>
    public Dictionary<string, string> m_FieldDic;
    public bool m_bIsActive = true;

    public ScriptConfig()
    {
        m_FieldDic = new Dictionary<string, string>();
    }

    public void RecoverScript(GameObject obj)
    {
        // Reuses an existing component of that class, so a repeated call updates it rather than
        // adding a duplicate.
        Component script = obj.GetComponent(m_ClassName);
        if (script == null)
        {
            script = obj.AddComponent(m_ClassName);
        }
        Type type = script.GetType();
        // DeclaredOnly means fields inherited from base classes are never matched, even when a key
        // names them.
        FieldInfo[] fields = type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);

        int length = fields.Length;
        FieldInfo fieldInfo = null;
        foreach (var field in m_FieldDic.Keys)
        {
            for (int i = 0; i < length; i++)
            {
                //找到数据中有对应的field
                fieldInfo = fields[i];
                if (fieldInfo == null)
                {
                    continue;
                }

                // Hidden fields are never written, even when a key names them.
                bool undefined = fieldInfo != null && !fieldInfo.IsDefined(typeof(HideInInspector), false);
                if (fieldInfo != null && undefined && field.Equals(fieldInfo.Name))
                {
                    object convertedValue = null;

                    ConvertStringValue(fieldInfo.FieldType, m_FieldDic[field], ref convertedValue);
                    //如果不能转换，就是组件
                    if (convertedValue == null)
                    {
                        //必须是MonoBehaviour
                        if (!(script is MonoBehaviour) || Type.GetTypeCode(fieldInfo.FieldType) != TypeCode.Object)
                        {
                            // Non-MonoBehaviour scripts, and fields whose type code isn't Object
                            // (such as DateTime), stop here and keep their current value.
                            break;
                        }
                        // Binding looks for a child component of the field's type whose GameObject
                        // name equals the field name.
                        ScriptTools.BindComponent(obj, script as MonoBehaviour, fieldInfo);
                        break;
                    }

                    fieldInfo.SetValue(script, convertedValue);
                    // Each break leaves the inner search after the first field with the key's
                    // name.
                    break;
                }
            }
        }

        // Runs after all fields are assigned, so OnInit sees the restored values.
        if (type.IsSubclassOf(typeof(CustomizedComponent)))
        {
            (script as CustomizedComponent).OnInit();
        }
    }

    /// <summary>
    /// obj stays null when no case applies, and RecoverScript then treats the field as a component
    /// reference.
    /// </summary>
    private void ConvertStringValue(Type type, string value, ref object obj)
    {
        TypeCode code = Type.GetTypeCode(type);

        // Unity structs are read from comma-separated floats in the invariant culture. For
        // example, "1,0.5,0,1" gives a Color with r=1, g=0.5, b=0, a=1. Too few parts throws
        // IndexOutOfRangeException, and a malformed number throws FormatException.
        if (code == TypeCode.Object)
        {
            switch (type.Name)
            {
                case "Color":
                    Color color = new Color();
                    string[] clist = value.Split(',');
                    color.r = float.Parse(clist[0], CultureInfo.InvariantCulture);
                    color.g = float.Parse(clist[1], CultureInfo.InvariantCulture);
                    color.b = float.Parse(clist[2], CultureInfo.InvariantCulture);
                    color.a = float.Parse(clist[3], CultureInfo.InvariantCulture);
                    obj = color;
                    break;
                case "Rect":
                    Rect rect = new Rect();
                    string[] rlist = value.Split(',');
                    rect.x = float.Parse(rlist[0], CultureInfo.InvariantCulture);
                    rect.y = float.Parse(rlist[1], CultureInfo.InvariantCulture);
                    rect.width = float.Parse(rlist[2], CultureInfo.InvariantCulture);
                    rect.height = float.Parse(rlist[3], CultureInfo.InvariantCulture);
                    obj = rect;
                    break;
                case "Vector2":
                    Vector2 v2 = new Vector2();
                    string[] v2list = value.Split(',');
                    v2.x = float.Parse(v2list[0], CultureInfo.InvariantCulture);
                    v2.y = float.Parse(v2list[1], CultureInfo.InvariantCulture);
                    obj = v2;
                    break;
                case "Vector3":
                    Vector3 v3 = new Vector3();
                    string[] v3list = value.Split(',');
                    v3.x = float.Parse(v3list[0], CultureInfo.InvariantCulture);
                    v3.y = float.Parse(v3list[1], CultureInfo.InvariantCulture);
                    v3.z = float.Parse(v3list[2], CultureInfo.InvariantCulture);
                    obj = v3;
                    break;
                case "Vector4":
                    Vector4 v4 = new Vector4();
                    string[] v4list = value.Split(',');
                    v4.x = float.Parse(v4list[0], CultureInfo.InvariantCulture);
                    v4.y = float.Parse(v4list[1], CultureInfo.InvariantCulture);
                    v4.z = float.Parse(v4list[2], CultureInfo.InvariantCulture);
                    v4.w = float.Parse(v4list[3], CultureInfo.InvariantCulture);
                    obj = v4;
                    break;
                case "Quaternion":
                    Quaternion q = new Quaternion();
                    string[] qlist = value.Split(',');
                    q.x = float.Parse(qlist[0], CultureInfo.InvariantCulture); 
                    q.y = float.Parse(qlist[1], CultureInfo.InvariantCulture);
                    q.z = float.Parse(qlist[2], CultureInfo.InvariantCulture);
                    q.w = float.Parse(qlist[3], CultureInfo.InvariantCulture);
                    obj = q;
                    break;
                // Other object types, such as any Component, leave obj null.
                default:
                    break;
            }
            return;
        }
        switch (code)
        {
            // A failed TryParse is swallowed and obj gets the type's zero value, e.g. "abc" for an
            // int gives 0. Malformed primitives therefore never reach the binding path.
            case TypeCode.Boolean:
                bool b = false;
                bool.TryParse(value, out b);
                obj = b;
                break;
            case TypeCode.Char:
                char c = '\0';
                char.TryParse(value, out c);
                obj = c;
                break;
            case TypeCode.Byte:
                byte by = 0;
                byte.TryParse(value, out by);
                obj = by;
                break;
            case TypeCode.Int16:
                Int16 i16 = 0;
                Int16.TryParse(value, out i16);
                obj = i16;
                break;
            case TypeCode.UInt16:
                UInt16 ui16 = 0;
                UInt16.TryParse(value, out ui16);
                obj = ui16;
                break;
            // Integer types parse with the current culture, while Single, Double and Decimal below
            // use the invariant culture.
            case TypeCode.Int32:
                Int32 i32 = 0;
                Int32.TryParse(value, out i32);
                obj = i32;
                break;
            case TypeCode.UInt32:
                UInt32 ui32 = 0;
                UInt32.TryParse(value, out ui32);
                obj = ui32;
                break;
            case TypeCode.Int64:
                Int64 i64 = 0;
                Int64.TryParse(value, out i64);
                obj = i64;
                break;
            case TypeCode.UInt64:
                UInt64 ui64 = 0;
                UInt64.TryParse(value, out ui64);
                obj = ui64;
                break;
            case TypeCode.Single:
                Single s = 0;
                Single.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out s);
                obj = s;
                break;
            case TypeCode.Double:
                Double d = 0;
                Double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
                obj = d;
                break;
            case TypeCode.Decimal:
                Decimal dec = 0;
                Decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out dec);
                obj = dec;
                break;
            case TypeCode.String:
                obj = value;
                break;
            default:
                // Types such as DateTime end up here, log an error and leave obj null.
                Debug.LogError("An unsupported type: " + type.Name);
                break;
        }
    }
}
