// Stand-in for NGUI's Localization (plug-in not available): the chosen language; the game ships no language file
// and loads none, so a key has no entry and answers itself, as NGUI does for a missing key.
public static class Localization
{
	public static string language { get; set; }

	public static string Get(string key) { return key; }
}
