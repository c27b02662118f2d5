/*
 * Byte-order selector: little-endian is 0, and big-endian follows as 1.
 */
namespace UnityUtils.Conversion
{
	public enum Endianness : int
	{
		LittleEndian = 0,
		BigEndian,
	}
}
