/*
 * Reads values back out of a ByteArray. Every scalar decoder reads one UTF string and parses it as
 * text, returning 0 or an empty string when the buffer is null. DecodeCK instead reads a fixed
 * 32-byte binary header into a new CK. Non-numeric or out-of-range text makes the .NET Parse call
 * throw.
 */
namespace UnitySocket
{
     public  class DeCodeMsg
     {
         public static string DecodeString(ByteArray bytes)
         {
             if (bytes == null)
             {
                 return string.Empty;
             }
             return bytes.ReadUTF();
         }

         public static byte DecodeByte(ByteArray bytes)
         {
             if (bytes == null)
             {
                 return 0;
             }
             // The byte arrives as text: "200" parses to 200, while text above 255 makes
             // byte.Parse throw an OverflowException.
             return byte.Parse(bytes.ReadUTF());
         }

         public static ushort DecodeUShort(ByteArray bytes)
         {
             if (bytes == null)
             {
                 return 0;
             }
             return ushort.Parse(bytes.ReadUTF());
         }

         public static CK DecodeCK(ByteArray bytes)
         {
             CK _ck = new CK();
             // Expects a non-null buffer with 32 bytes left: 4 single bytes, three 4-byte uints
             // and 16 ciphertext bytes, read in EncodeCK's order and under the same byte-order
             // flag.
             bytes.setIsBigORLittle(false);
             _ck._version = bytes.ReadByte();
             _ck._head1 = bytes.ReadByte();
             _ck._head2 = bytes.ReadByte();
             _ck._head3 = bytes.ReadByte();
             _ck._timeStamp = bytes.ReadUInt();
             _ck._expired = bytes.ReadUInt();
             _ck._uid = bytes.ReadUInt();
             for (int i = 0; i < 16; i++)
             {
                 _ck._cyberText[i] = bytes.ReadByte();
             }
             return _ck;
         }

         public static short DecodeShort(ByteArray bytes)
         {
             if (bytes == null)
             {
                 return 0;
             }
             return short.Parse(bytes.ReadUTF());
         }

         public static uint DecodeUInt(ByteArray bytes)
         {
             if (bytes == null)
             {
                 return 0;
             }
             return uint.Parse(bytes.ReadUTF());
         }

         public static float DecodeFloat(ByteArray bytes)
         {
             if (bytes == null)
             {
                 return 0;
             }
             // The text carries the value as an integer scaled by 10000: "12345" becomes 12345 *
             // 0.0001f, about 1.2345.
             return (float)int.Parse(bytes.ReadUTF()) * 0.0001f;
           
         }

         public static int DecodeInt(ByteArray bytes)
         {
             if (bytes == null)
             {
                 return 0;
             }
             return int.Parse(bytes.ReadUTF());
         }

         public static long DecodeLong(ByteArray bytes)
         {
             if (bytes == null)
             {
                 return 0;
             }
             return long.Parse(bytes.ReadUTF());
         }

         public static ulong DecodeULong(ByteArray bytes)
         {
             if(bytes == null)
             {
                 return 0;
             }
             return ulong.Parse(bytes.ReadUTF());
         }

     }
}
