/*
 * Tracks the photo album: picture configs parsed from the Anaconfig text, the ordered list of
 * unlocked picture ids sent by the server, and ids marked as just added. The neighbour queries
 * walk the server's order, and CheckHasPhoto reports the just-added mark and then clears it.
 */
using System.Collections.Generic;
using System.Linq;
using PureMVC.Patterns;
using UnitySocket;

public class AnaProxy : Proxy, IConfigProxy {
	public static string Proxy_Name = "AnaProxy";
	private const string ANA_CONFIG = "Anaconfig";
	private Dictionary<int, AnaConfig> m_AniDic = new Dictionary<int, AnaConfig>();
	private List<int> AnaList = new List<int>();
	private List<int> NowAddList = new List<int>();
	public AnaProxy () : base(Proxy_Name) {}
	public void LoadData (System.Action<bool> LoadComplete) {
		Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(ANA_CONFIG, ResType.Text, new System.Action<HResource>(this.ParseData)));
	}
	public void AddAnaNow (int body) {
		if (!this.NowAddList.Contains(body)) {
			this.NowAddList.Add(body);
		}
	}
	/// <summary>
	/// Reads a short count and then that many ints, replacing the list, and then opens the album
	/// panel.
	/// </summary>
	public void ServerReturnAnalist (UnitySocket.ByteArray bytes) {
		this.AnaList.Clear();
		int num = UnitySocket.DeCodeMsg.DecodeShort(bytes);
		int item = 0;
		for (int i = 0; i < num; i++) {
			item = UnitySocket.DeCodeMsg.DecodeInt(bytes);
			this.AnaList.Add(item);
		}
		GlobalFunctions.OpenPanel(WindowID.WindowID_AlbumPhoto, null, false);
	}
	public int GetNextAna (int id) {
		int index = this.AnaList.IndexOf(id);
		// Returns 0 past the last picture, and GetPreAna likewise returns 0 before the first.
		if (index == this.AnaList.Count - 1) {
			return 0;
		}
		return this.AnaList[index + 1];
	}
	public int GetPreAna (int id) {
		int index = this.AnaList.IndexOf(id);
		if (index == 0) {
			return 0;
		}
		return this.AnaList[index - 1];
	}
	public int CheckIndex (int id) {
		int index = this.AnaList.IndexOf(id);
		// Returns 1 for the first picture, 2 for the last and 0 otherwise. With a single picture
		// the first case wins.
		if (index == 0) {
			return 1;
		}
		if (index == this.AnaList.Count - 1) {
			return 2;
		}
		return 0;
	}
	public int CheckHasPhoto (int id) {
		int result = 0;
		// Returns 2 only once for a just-added id, since the mark is removed here. Later calls
		// return 1 if the id is unlocked, else 0.
		if (this.NowAddList.Remove(id)) {
			result = 2;
		}
		else {
			if (this.AnaList.Contains(id)) {
				result = 1;
			}
		}
		return result;
	}
	private void ParseData (HResource obj) {
		this.m_AniDic = ConfigTools.ParseConfig<AnaConfig>((obj as HText).m_Text);
	}
	public List<AnaConfig> GetAnaList () {
		return m_AniDic.Values.ToList<AnaConfig>();
	}
	public AnaConfig GetAnaConfig (int id) {
		AnaConfig result;
		// Returns null for an unknown id.
		this.m_AniDic.TryGetValue(id, out result);
		return result;
	}
}
