/*
 * Switches menu scenes. OPEN_NORMALSCENE stores a SceneLoadInfo. It then either reuses the current
 * scene when the name matches or opens the resource-load panel with the scene name.
 * LOAD_RESOURCE_COMPLETE carries the loaded root GameObject, which gets an HScene named after the
 * object and is shown. NORMAL_SCENE_COMPLETE then follows, and loadInfo's window opens last. Hide,
 * show and close act on the current scene only.
 */
using UnityEngine;
using PureMVC.Interfaces;
using PureMVC.Patterns;


public class SceneMediator : BaseMediator
{
    HScene currentScene;
    SceneLoadInfo loadInfo;
    public SceneMediator():base("SceneMediator")
    {
        RegNotifacationAndHandler("OPEN_NORMALSCENE", OpenScene);
        RegNotifacationAndHandler("HIDE_NORMALSCENE", HideScene);
        RegNotifacationAndHandler("SHOW_NORMALSCENE", ShowScene);
        RegNotifacationAndHandler("CLOSE_NORMALSCENE", CloseScene);
        RegNotifacationAndHandler("LOAD_RESOURCE_COMPLETE", SceneReady);
    }

    void HideScene(INotification obj)
    {
        if (currentScene != null)
        {
            currentScene.HideScene();
        }
    }

    void ShowScene(INotification obj)
    {
        if (currentScene != null)
        {
            currentScene.ShowScene();
        }
    }

    void SceneReady(INotification obj)
    {
        // A null notification comes from OpenScene when the same scene is reused, and it keeps the
        // current HScene.
        if(obj != null)
        {
            GameObject sceneObj = obj.Body as GameObject;
            currentScene = NGUITools.AddMissingComponent<HScene>(sceneObj);
            currentScene.sceneName = sceneObj.name;
        }
        
        currentScene.ShowScene();
        // The window waits until here, so it appears only once the scene is shown.
        SendNotification("NORMAL_SCENE_COMPLETE", currentScene.sceneName);
        // 加新的加载方法，等场景加载完成后，再来加载UI界面
        if (loadInfo.wid != WindowID.WindowID_Invalid)
        {
            // 由于alert界面出现卡顿，所以把alert界面的调用改变了下，先把界面加载出来呢，在加完场景后，再展示出来
            UIController.GetInstance().ShowWindow(loadInfo.wid,loadInfo.data);
        }
    }

    void CloseScene(INotification obj)
    {
        if (currentScene != null)
        {
            currentScene.DestoryScene();
            currentScene = null;
        }
    }

    void OpenScene(INotification obj)
    {
        CameraController.GetInstance().SetPosition(Vector3.zero);
        loadInfo = obj.Body as SceneLoadInfo;

        // Loading "Menu" while the current scene is named "Menu" skips reloading and runs
        // SceneReady at once, so the window still opens.
        if(currentScene != null && currentScene.sceneName == loadInfo.sceneName) //如果是一样的场景类型，就不再重新加载了
        {
            if (currentScene != null)
            {
                SceneReady(null);
            }
            return;
        }

        GlobalFunctions.OpenPanel(WindowID.WindowID_ResourceLoadPanel, loadInfo.sceneName); // 加新的加载方法，等场景加载完成后，再来加载UI界面
    }
}

public class SceneLoadInfo
{
    /// <summary>
    /// Matched against HScene.sceneName, which comes from the loaded GameObject's name; a wid of
    /// WindowID_Invalid opens no window after loading.
    /// </summary>
    public string sceneName;
    public WindowID wid;
    public ShowWindowData data;
}
