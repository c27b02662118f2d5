/*
 * Loads a scene additively on a coroutine, keeping the current scene, with background loading
 * priority set to Low before it starts.
 */
using UnityEngine;
using System.Collections;

public class SceneLoader : MonoBehaviour
{
    #region 高级加载器
    public System.Func<bool> m_LoadedAction;
    public void LoadScene(string sceneName)
    {
        StartCoroutine(DoLoadLevelAsync(sceneName));
    }

    IEnumerator DoLoadLevelAsync(string name) {
        Application.backgroundLoadingPriority = ThreadPriority.Low;
        AsyncOperation async = Application.LoadLevelAdditiveAsync(name);
        yield return async;
    }
    
    #endregion
}
