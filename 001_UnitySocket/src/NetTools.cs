/*
 * Serializes an object's public instance fields into a ByteArray and rebuilds an object of a given
 * type from one, using reflection. Both directions walk the same GetFields list and handle the
 * same eight field kinds (byte, short, int, long, uint, ulong, float, string). Data written for a
 * type therefore reads back into that type field by field. Fields of any other type are neither
 * written nor read, so they keep their defaults on the decoded object.
 */
using System;
using UnitySocket;

public class NetTools
{

    /// <summary>
    /// Example: for fields int a, string b and float c in that order, the output holds
    /// EncodeInt(a), EncodeString(b) and EncodeFloat(c) back to back, with nothing naming the
    /// fields.
    /// </summary>
    public static ByteArray GetByteArray(object obj)
    {
        //反射工具
        System.Reflection.FieldInfo[] fileInfoArray = obj.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);

        ByteArray bytes = new ByteArray();
        for (int j=0; j<fileInfoArray.Length;j++ )
        {
            System.Reflection.FieldInfo field = fileInfoArray[j];
            if (field == null)
            {
                continue;
            }
            // Order matters: the decoder consumes values in the sequence written here, so adding,
            // removing or reordering supported fields changes the layout on both sides.
            switch (Type.GetTypeCode(field.FieldType))
            {
                case TypeCode.Byte:
                    EnCodeMsg.EncodeByte(bytes, (Byte)field.GetValue(obj));
                    break;
                case TypeCode.Int32:
                    EnCodeMsg.EncodeInt(bytes, (Int32)field.GetValue(obj));
                    break;
                case TypeCode.Int64:
                    EnCodeMsg.EncodeLong(bytes, (Int64)field.GetValue(obj));
                    break;
                case TypeCode.Int16:
                    EnCodeMsg.EncodeShort(bytes, (Int16)field.GetValue(obj));
                    break;
                case TypeCode.Single:
                    EnCodeMsg.EncodeFloat(bytes, (Single)field.GetValue(obj));
                    break;
                case TypeCode.UInt32:
                    EnCodeMsg.EncodeUInt(bytes, (UInt32)field.GetValue(obj));
                    break;
                case TypeCode.String:
                    EnCodeMsg.EncodeString(bytes, (String)field.GetValue(obj));
                    break;
                case TypeCode.UInt64:
                    EnCodeMsg.EncodeULong(bytes, (UInt64)field.GetValue(obj));
                    break;
                default:
                    break;
            }
        }
        return bytes;
    }
    /// <summary>
    /// T needs a public parameterless constructor. Each Decode call takes the next value from
    /// bytes, so bytes must hold the values GetByteArray wrote for T, in the same order.
    /// </summary>
    public static T ByteArray2Object<T>(ByteArray bytes) where T : new()
    {

        T t_0 = new T();
        System.Reflection.FieldInfo[] fileInfoArray = t_0.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
        Object obj = null;
        for (int i = 0; i < fileInfoArray.Length; i++)
        {
            System.Reflection.FieldInfo field = fileInfoArray[i];
            if (field == null)
            {
                continue;
            }
            switch (Type.GetTypeCode(field.FieldType))
            {
                // The listed kinds and the default branch read nothing, so they consume no bytes
                // and keep their constructor values, matching the encoder, which never wrote them.
                case TypeCode.Object:
                    break;
                case TypeCode.DBNull:
                    break;
                case TypeCode.Boolean:
                    break;
                case TypeCode.Char:
                    break;
                case TypeCode.SByte:
                    break;
                case TypeCode.UInt16:
                    break;
                case TypeCode.Byte:
                    obj = DeCodeMsg.DecodeByte(bytes);
                    field.SetValue(t_0, (Byte)obj);
                    break;
                case TypeCode.Int32:
                    obj = DeCodeMsg.DecodeInt(bytes);
                    field.SetValue(t_0, (Int32)obj); 
                    break;
                case TypeCode.Int64:
                    obj = DeCodeMsg.DecodeLong(bytes);
                    field.SetValue(t_0, (Int64)obj);
                    break;
                case TypeCode.Int16:
                    obj = DeCodeMsg.DecodeShort(bytes);
                    field.SetValue(t_0, (Int16)obj);
                    break;
                case TypeCode.Single:
                    obj = DeCodeMsg.DecodeFloat(bytes);
                    field.SetValue(t_0, (Single)obj);
                    break;
                case TypeCode.UInt32:
                    obj = DeCodeMsg.DecodeUInt(bytes);
                    field.SetValue(t_0, (UInt32)obj);
                    break;
                case TypeCode.String:
                    obj = DeCodeMsg.DecodeString(bytes);
                    field.SetValue(t_0, (String)obj);
                    break;
                case TypeCode.UInt64:
                    obj = DeCodeMsg.DecodeULong(bytes);
                    field.SetValue(t_0, (UInt64)obj);
                    break;
                default:
                    break;
            }
        }

        return t_0;
    }
}
