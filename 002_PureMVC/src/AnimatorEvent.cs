/*
 * Lets animation events call methods by name. The single string argument holds a method name,
 * optionally followed by a comma and one string argument. It is dispatched with Unity SendMessage
 * on this object, with SendMessageUpwards through its parents, or passed on as a notification
 * through GlobalFunctions. A missing receiver does not raise an error.
 */
using UnityEngine;

public class AnimatorEvent : MonoBehaviour
{
    public void ExcuteMethod(string param)
    {
        param = param.Trim();
        // Only the first comma splits, so "Play,a,b" calls Play with "a,b". With no comma, the
        // whole trimmed string is the method name and no argument is sent.
        int methodindex = param.IndexOf(",");

        if (param == null || param.Equals(string.Empty))
        {
            Debug.LogError("PanelAnimationEvent need methodname");
            return;
        }
        string methodname = null;
        string paramStr = null;
        if (methodindex == -1)
        {
            methodname = param;
        }
        else
        {
            methodname = param.Substring(0, methodindex);
            paramStr = param.Substring(methodindex + 1);
        }
        if (paramStr != null)
            gameObject.SendMessage(methodname, paramStr, SendMessageOptions.DontRequireReceiver);
        else gameObject.SendMessage(methodname, SendMessageOptions.DontRequireReceiver);
    }

    public void ExcuteUpwardsMethod(string param)
    {
        param = param.Trim();
        int methodindex = param.IndexOf(",");
        string methodname = null;
        string paramStr = null;
        if (methodindex == -1)
        {
            methodname = param;
        }
        else
        {
            methodname = param.Substring(0, methodindex);
            paramStr = param.Substring(methodindex + 1);
        }
        if (paramStr != null)
            gameObject.SendMessageUpwards(methodname, paramStr, SendMessageOptions.DontRequireReceiver);
        else gameObject.SendMessageUpwards(methodname, SendMessageOptions.DontRequireReceiver);
    }

    public void ExcuteNotifcation(string param)
    {
        GlobalFunctions.SendNotification(param);
    }
}
