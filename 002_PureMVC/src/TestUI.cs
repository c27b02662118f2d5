/*
 * Test harness that sets the UI testing flag on start and draws buttons to show or hide the window
 * in uiwindowId through UIController.
 */
using UnityEngine;

public class TestUI : MonoBehaviour {

    public WindowID uiwindowId;
    public TestUI() {

    }
    // Use this for initialization
    void Start () {
        GlobalVariables.uiDoTesting = true;
    }
	
	void OnGUI () {
        if (GUILayout.Button("打开"))
        {
            UIController.GetInstance().ShowWindow(uiwindowId, new ShowWindowData());
        }

        if (GUILayout.Button("关闭"))
        {
            UIController.GetInstance().HideWindow(uiwindowId);
        }

        
    }
}
