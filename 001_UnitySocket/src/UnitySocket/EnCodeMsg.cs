/*
 * Writes values into a ByteArray and reports success as a bool. Each method returns false and
 * writes nothing when the buffer is null. Otherwise it passes the value to the matching ByteArray
 * write call and returns true. EncodeCK writes the 32-byte connection-key header field by field,
 * in the order DeCodeMsg.DecodeCK reads it back.
 */
using UnityEngine;

namespace UnitySocket
{
    public class EnCodeMsg
    {
        public static bool EncodeString(ByteArray bytes, string str)
        {
            // An empty string is refused, so nothing is written and false comes back; str.Length
            // is read first, so a null str throws instead of returning false.
            if (str.Length == 0 || bytes == null)
            {
                return false;
            }
            bytes.WriteUTF(str);
            return true;
        }

        public static bool EncodeInt(ByteArray bytes,  int value)
        {
            if (bytes == null)
            {
                return false;
            }
            bytes.WriteInt(value);
            return true;
        }

        public static bool EncodeLong(ByteArray bytes, long value)
        {
            if (bytes == null)
            {
                return false;
            }
            bytes.WriteLong(value);
            return true;
        }

        public static bool EncodeULong(ByteArray bytes, ulong value)
        {
            if (bytes == null)
            {
                return false;
            }
            bytes.WriteULong(value);
            return true;
        }

        public static bool EncodeShort(ByteArray bytes, short value)
        {
            if (bytes == null)
            {
                return false;
            }
            bytes.WriteShort(value);
            return true;
        }

        public static bool EncodeUInt(ByteArray bytes, uint value)
        {
            if (bytes == null)
            {
                return false;
            }
            bytes.WriteUInt(value);
            return true;
        }

        public static bool EncodeByte(ByteArray bytes, byte value)
        {
            if (bytes == null)
            {
                return false;
            }
            bytes.WriteByte(value);
            return true;
        }

        public static bool EncodeFloat(ByteArray bytes, float value)
        {
            if (bytes == null)
            {
                return false;
            }
            bytes.WriteFloat(value);
            return true;
        }

        public static bool EncodeCK(CK ck, ByteArray bytes)
        {
            if (bytes == null)
            {
                return false;
            }
            // Sets the byte-order flag to the value DecodeCK also uses before the three uints are
            // written, so both ends agree on their byte layout.
            bytes.setIsBigORLittle(false);
            bytes.WriteByte(ck._version);
            bytes.WriteByte(ck._head1);
            bytes.WriteByte(ck._head2);
            bytes.WriteByte(ck._head3);
            bytes.WriteUInt(ck._timeStamp);     
            bytes.WriteUInt(ck._expired);     
            bytes.WriteUInt(ck._uid);
     
            // Always writes exactly 16 bytes, so a _cyberText shorter than 16 throws
            // IndexOutOfRangeException after the 16 header bytes before it are already in the
            // buffer.
            for (int i = 0; i < 16;i++ )
            {
                bytes.WriteByte(ck._cyberText[i]);
            }
            return true;

        }
    }
}
