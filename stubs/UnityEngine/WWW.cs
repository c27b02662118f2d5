// Stand-in for Unity's WWW (engine not available): fetches a file:// URL (any number of slashes) or an http(s):// URL
// with GET on a worker thread. Host.Frame marks it done at the start of a later frame (a file load is awaited there,
// a web load for at most one frame time), so that a coroutine yielding it resumes in that frame.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_Http = new HttpClient();
		readonly string m_Url;
		readonly bool m_Web;
		readonly Task<byte[]> m_Task;
		byte[] m_Bytes;
		string m_Error;
		AssetBundle m_Bundle;
		Texture2D m_Texture;

		public WWW(string url)
		{
			m_Url = url;
			m_Web = url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
			m_Task = Task.Run(() => m_Web ? Download(url) : File.ReadAllBytes(LocalPath(url)));
			Host.AddLoad(this);
		}

		static byte[] Download(string url)
		{
			using (HttpResponseMessage reply = s_Http.GetAsync(url).GetAwaiter().GetResult())
			{
				if (!reply.IsSuccessStatusCode) throw new IOException((int)reply.StatusCode + " " + reply.ReasonPhrase);
				return reply.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
			}
		}

		static string LocalPath(string url)
		{
			string path = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? url.Substring(5) : url;
			path = Uri.UnescapeDataString(path.TrimStart('/', '\\'));
			return path.Length > 1 && path[1] == ':' ? path : "/" + path;
		}

		// Called by the frame loop; true once the load has ended (well or not).
		internal bool Finish(float frameTime)
		{
			try { m_Task.Wait(m_Web ? TimeSpan.FromSeconds(frameTime) : TimeSpan.FromSeconds(30)); }
			catch (AggregateException) { }
			if (!m_Task.IsCompleted) return false;
			if (m_Task.IsFaulted)
			{
				Exception e = m_Task.Exception.GetBaseException();
				m_Error = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + LocalPath(m_Url) : e.Message;
				m_Bytes = new byte[0];
			}
			else m_Bytes = m_Task.Result;
			isDone = true;
			return true;
		}

		public string url { get { return m_Url; } }
		public bool isDone { get; private set; }
		public float progress { get { return isDone ? 1f : 0f; } }
		public string error { get { return m_Error; } }
		public byte[] bytes { get { return m_Bytes; } }
		public int size { get { return m_Bytes == null ? 0 : m_Bytes.Length; } }

		public string text
		{
			get
			{
				if (m_Bytes == null) return "";
				int bom = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, bom, m_Bytes.Length - bom);
			}
		}

		// The bundle's plain text form (see AssetBundle), read once.
		public AssetBundle assetBundle
		{
			get
			{
				if (m_Bundle == null && isDone && m_Error == null) m_Bundle = new AssetBundle(text, Path.GetFileName(m_Url));
				return m_Bundle;
			}
		}

		// A texture of the image's size and kind, read from its PNG or JPEG header (an 8x8 one for other data).
		public Texture2D texture
		{
			get
			{
				if (m_Texture == null && isDone && m_Error == null)
				{
					m_Texture = new Texture2D(8, 8, TextureFormat.ARGB32, false);
					m_Texture.LoadImage(m_Bytes);
					m_Texture.name = Path.GetFileNameWithoutExtension(m_Url);
				}
				return m_Texture;
			}
		}

		public void LoadImageIntoTexture(Texture2D tex) { if (m_Bytes != null) tex.LoadImage(m_Bytes); }

		public AudioClip GetAudioClip(bool threeD)
		{
			AudioClip clip = (AudioClip)Activator.CreateInstance(typeof(AudioClip), true);
			clip.name = Path.GetFileNameWithoutExtension(m_Url);
			return clip;
		}

		public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }

		public void Dispose() { Host.RemoveLoad(this); }
	}
}
