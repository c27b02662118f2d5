/*
 * Holds the collision box settings of one hero model as raw strings, one per animation label. Init
 * turns each string into an int[,] table keyed by its label. GetBoxData returns the table for a
 * label, or the "run" table for any label it does not know.
 */
using System.Collections.Generic;

public class HeroBoxData : BaseConfig {
	public int ModeleId;
	public string run;
	public string jump_01;
	public string jump_02;
	public string jump_03;
	public string glide;
	public string riding_01;
	public string riding_02;
	public string riding_03;
	Dictionary<string,int[,]> m_BoxData = new Dictionary<string, int[,]>();
	public HeroBoxData(){}
	// Use this for initialization
	public void Init(){
		// Must run once before GetBoxData. A second call throws, because Dictionary.Add rejects
		// keys that are already present.
		m_BoxData.Add("run",GlobalTools.StringToIntArray(run,';',','));
		m_BoxData.Add("jump_01",GlobalTools.StringToIntArray(jump_01,';',','));
		m_BoxData.Add("jump_02",GlobalTools.StringToIntArray(jump_02,';',','));
		m_BoxData.Add("jump_03",GlobalTools.StringToIntArray(jump_03,';',','));
		m_BoxData.Add("glide",GlobalTools.StringToIntArray(glide,';',','));
		m_BoxData.Add("riding_01",GlobalTools.StringToIntArray(riding_01,';',','));
		m_BoxData.Add("riding_02",GlobalTools.StringToIntArray(riding_02,';',','));
		m_BoxData.Add("riding_03",GlobalTools.StringToIntArray(riding_03,';',','));
	}

	public int[,] GetBoxData(string label)
	{
		int[,] data = null;
		m_BoxData.TryGetValue(label,out data);
		if (data == null) {
			// If Init never ran, "run" is absent too, and this indexer throws
			// KeyNotFoundException.
			data = m_BoxData["run"];
		}
		return data;
	}
}
