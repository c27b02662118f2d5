/*
 * Singleton component created on first getInstance and kept across scene loads; the static
 * curActivity is built from the UnityPlayer Java class when the type initializes.
 */
using UnityEngine;

public class LbSdk : MonoBehaviour
{
    private static string UNITY_CLASS = "com.unity3d.player.UnityPlayer";
    private static AndroidJavaObject curActivity = new AndroidJavaClass(UNITY_CLASS);
    private static LbSdk instance;

    public LbSdk ()
    {
    }

    public static LbSdk getInstance()
    {
        if (!instance)
        {
            GameObject go = new GameObject ("LbSdk");
            DontDestroyOnLoad (go);
            instance = go.AddComponent<LbSdk> ();
        }
        return instance;
    }
}
