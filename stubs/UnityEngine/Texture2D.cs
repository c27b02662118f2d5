// Stand-in for Unity's Texture2D (engine not available): keeps its format and size; LoadImage takes the size from a
// PNG or JPEG header and keeps the bytes.
namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
		byte[] m_Data;
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; this.format = format; }
		public TextureFormat format { get; private set; }

		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (data == null || !ReadSize(data, out w, out h)) return false;
			width = w; height = h; m_Data = data;
			format = data[0] == 0x89 ? TextureFormat.ARGB32 : TextureFormat.RGB24;
			return true;
		}

		static bool ReadSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
			{
				w = d[16] << 24 | d[17] << 16 | d[18] << 8 | d[19];
				h = d[20] << 24 | d[21] << 16 | d[22] << 8 | d[23];
				return true;
			}
			if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int i = 2;
			while (i + 9 < d.Length)
			{
				if (d[i] != 0xFF) { i++; continue; }
				int m = d[i + 1], len = d[i + 2] << 8 | d[i + 3];
				if (m >= 0xC0 && m <= 0xCF && m != 0xC4 && m != 0xC8 && m != 0xCC)
				{
					h = d[i + 5] << 8 | d[i + 6];
					w = d[i + 7] << 8 | d[i + 8];
					return true;
				}
				i += 2 + len;
			}
			return false;
		}
	}
}
