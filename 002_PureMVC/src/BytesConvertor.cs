/*
 * Converts objects to and from byte arrays with BinaryFormatter through a MemoryStream; every type
 * in the object graph must be marked Serializable.
 */
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class BytesConvertor
{
    //  结构转換为字节流
    public static byte[] ToBytes(object st)
    {
        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter b =
        new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
        System.IO.MemoryStream mem = new System.IO.MemoryStream();
        b.Serialize(mem, st);
        byte[] bytes = mem.ToArray();
        mem.Close();
        mem.Dispose();
        return bytes;
    }

    // 字节流转换为结构体
    public static T ToObject<T>(byte[] bytes) where T : class
    {
        MemoryStream memStream = new MemoryStream(bytes);
        BinaryFormatter binFormatter = new BinaryFormatter();
        memStream.Position = 0;
        try
        {
            // Throws on malformed data, and the cast throws InvalidCastException when the stored
            // object is not a T; the finally block still releases the stream.
            object obj = binFormatter.Deserialize(memStream);
            return (T)obj;
        }
        catch
        {
            throw;
        }
        finally
        {
            memStream.Close();
            memStream.Dispose();
        }
    }
}
