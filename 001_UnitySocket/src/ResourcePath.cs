using UnityEngine;

public class ResourcePath
{

	public static string GetCacheURL(string path)
	{
		string basePath = "";
        string head = "file:///";
		
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                basePath = head + Application.persistentDataPath + "/";
                break;
            case RuntimePlatform.Android:
                basePath = head +  Application.persistentDataPath + "/";
                break;
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                basePath = head + Application.persistentDataPath + "/";
                break;
            default:
                basePath = head + Application.persistentDataPath + "/";
                break;
        }
        return basePath + path;
	}
	
    public static string GetBaseURL(string path)
    {
        string basePath = "";
        string head = "file:///";

        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                basePath = head + Application.dataPath + "/Raw/";
                break;
            case RuntimePlatform.Android:
                // Android's packaged assets sit inside the APK, hence the jar: URL with the
                // !/assets/ entry path.
                basePath = "jar:" + head + Application.dataPath + "!/assets/";
                break;
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.WindowsPlayer:
            case RuntimePlatform.WindowsEditor:
                basePath = head + Application.dataPath + "/StreamingAssets/";
                break;
            default:
                basePath = head + Application.dataPath + "/ClientRes/";
                break;
        }
        return basePath + path;
    }

    public static string ReLocatePath(string path)
    {
        string relocatedPath = "";

        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                relocatedPath = "IOS/";
                break;
            case RuntimePlatform.Android:
                relocatedPath = "Android/";
                break;
            case RuntimePlatform.WindowsWebPlayer:
                relocatedPath = "WebPlayer/";
                break;
            case RuntimePlatform.WindowsPlayer:
                relocatedPath = "StandaloneWindows/";
                break;
            // The editors reuse mobile folders: the Windows editor reads the Android set, and the
            // macOS editor the iOS set.
            case RuntimePlatform.WindowsEditor:
                relocatedPath = "Android/";
                break;
            case RuntimePlatform.OSXEditor:
                relocatedPath = "IOS/";
                break;
            default:
                relocatedPath = "StandaloneWindows/";
                break;
        }
        return relocatedPath + path;
    }
}
