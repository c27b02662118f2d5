// Stand-in for NGUI's UILabel (plug-in not available): a widget keeping its text.
public class UILabel : UIWidget
{
	string mText = "";

	public string text { get { return mText; } set { mText = value ?? ""; } }
}
