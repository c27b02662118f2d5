/// <summary>
/// Config row for one picture; getIndex is id modulo 1000, so 2005 gives 5.
/// </summary>
public class AnaConfig {
	public int id;
	public int group;
	public string icon;
	public string bigPicture;
	public string desc;
	public int getIndex {
		get {
			return this.id % 1000;
		}
	}
}
