/*
 * Reads the text attached to enum members through two field-level attributes. Each lookup finds
 * the member's field by the name ToString returns. It yields the attribute's text, or an empty
 * string when the member has none. The Type/string overloads first parse the name
 * case-insensitively and then delegate.
 */
using System;
using System.Reflection;
using System.ComponentModel;

public class EnumHandler
{
    /// <summary>
    /// 得到枚举的扩展描述
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetExDescription(Type type, string value)
    {
        // Enum.Parse throws for a name not in the enum. For example, 'red' matches Red, but a name
        // with no member fails.
        return GetExDescription((Enum)Enum.Parse(type, value, true));
    }

    /// <summary>
    /// 获取枚举的扩展描述
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetExDescription(Enum value)
    {
        if (value == null)
        {
            // Null is rejected here with an ArgumentException instead of failing later on a null
            // reference.
            throw new ArgumentException("value");
        }

        string description = value.ToString();
        FieldInfo fieldInfo = value.GetType().GetField(description);

        // The attribute sets AllowMultiple to false, so attributes[0] is the only one possible.
        EnumExDescriptionAttribute[] attributes = fieldInfo.GetCustomAttributes(typeof(EnumExDescriptionAttribute), false) as EnumExDescriptionAttribute[];

        if (attributes != null && attributes.Length > 0)
        {
            description = attributes[0].ExDescription;
        }
        else
        {
            // A member without the attribute gives an empty string, not its name.
            description = string.Empty;
        }
        return description;
    }

    /// <summary>
    /// 获得枚举的描述
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetDescription(Enum value)
    {
        if (value == null)
        {
            throw new ArgumentException("value");
        }

        string description = value.ToString();
        FieldInfo fieldInfo = value.GetType().GetField(description);

        // Same lookup as GetExDescription, but reads the other attribute.
        EnumDescriptionAttribute[] attributes = fieldInfo.GetCustomAttributes(typeof(EnumDescriptionAttribute), false) as EnumDescriptionAttribute[];

        if (attributes != null && attributes.Length > 0)
        {
            description = attributes[0].Description;
        }
        else
        {
            description = string.Empty;
        }

        return description;
    }

    /// <summary>
    /// 得到枚举的描述
    /// </summary>
    /// <param name="type"></param>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetDescription(Type type, string value)
    {
        return GetDescription((Enum)Enum.Parse(type, value, true));
    }
}
/// <summary>
/// Applies only to fields, which covers enum members, at most once each. GetDescription reads it.
/// </summary>
[AttributeUsageAttribute(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EnumDescriptionAttribute : Attribute
{
    private string description;

    public EnumDescriptionAttribute(string description)
    {
        this.description = description;
    }

    public string Description
    {
        get { return description; }
    }
}

/// <summary>
/// Same shape as EnumDescriptionAttribute but a separate type, so a member can carry a second text
/// that GetExDescription reads.
/// </summary>
[AttributeUsageAttribute(AttributeTargets.Field, AllowMultiple = false)]
public sealed class EnumExDescriptionAttribute : Attribute
{
    private string exdescription;

    public EnumExDescriptionAttribute(string description)
    {
        this.exdescription = description;
    }

    public string ExDescription
    {
        get { return exdescription; }
    }
}
