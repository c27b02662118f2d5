/*
 * Bridges the game to the AnySDK plugin through a singleton component that is created on first use
 * and kept across scene loads. Init passes the credentials to the SDK and registers this object's
 * callback methods, by name, for payment, share and user results. Those callbacks turn results
 * into game notifications. PayForProduct stores the pending payconfigId and builds the product and
 * role dictionary, and IAPExternalCall reports that id on success and then clears it.
 * USECallFunction stores a pending AnySdkUSERCall whose action runs only if the next user callback
 * carries a matching code, and every user callback clears it.
 */
using System;
using System.Collections.Generic;
using anysdk;
using UnityEngine;

public class AnySdkHandler : MonoBehaviour
{
    /// <summary>
    /// Backing field for getInstance; Unity's bool conversion treats a destroyed component as
    /// false, so a new GameObject is created in that case too.
    /// </summary>
    private static AnySdkHandler _instance;

    [Tooltip ("游戏在anysdk上的appKey")]
    private string appKey = "YOUR_APP_KEY";

    [Tooltip ("游戏在anysdk上的appSecret")]
    private string appSecret = "YOUR_APP_SECRET";

    [Tooltip ("游戏在anysdk上的privateKey")]
    private string privateKey = "YOUR_PRIVATE_KEY";

    [Tooltip ("获取oauthLoginServer的地址")]
    private string oauthLoginServer = "http://oauth.anysdk.com/api/OauthLoginDemo/Login.php";

    /// <summary>
    /// Product config id of the payment in progress; set by PayForProduct, sent on success and
    /// reset to 0 after every payment callback.
    /// </summary>
    private int payconfigId;

    /// <summary>
    /// Pending call set by USECallFunction; the next USERExternalCall consumes it whatever code it
    /// carries.
    /// </summary>
    private AnySdkUSERCall userCall;
    private string UNITY_CLASS = "com.unity3d.player.UnityPlayer";

    public AnySdkHandler ()
    {
    }

    public static AnySdkHandler getInstance()
    {
        if (!_instance)
        {
            GameObject go = new GameObject ("AnySdkHandler");
            // Keeps the handler, and with it the registered SDK listeners, alive across scene
            // loads.
            DontDestroyOnLoad (go);
            _instance = go.AddComponent<AnySdkHandler> ();
        }
        return _instance;
    }

    public void Init()
    {
        Debug.Log ("Using Anysdk");

        AnySDK.getInstance ().init (appKey, appSecret, privateKey, oauthLoginServer);

        // The listener names are strings, so they must match the public callback method names
        // below exactly.
        AnySDKIAP.getInstance ().setListener (this, "IAPExternalCall");
        AnySDKShare.getInstance ().setListener (this, "ShareExternalCall");
        AnySDKUser.getInstance ().setListener (this, "USERExternalCall");
    }

    // 登录
    public void USERExternalCall(string msg)
    {
        // The "code" and "msg" keys are read directly: a missing key throws KeyNotFoundException
        // and a non-numeric code throws in Convert.ToInt32.
        Dictionary<string,string> rspMsg = AnySDKUtil.stringToDictionary(msg);
        int code = Convert.ToInt32(rspMsg ["code"]);
        string message = rspMsg["msg"];

        if (userCall != null)
        {
            // Convert.ToInt32 turns a null actionCode into 0. For example, actionCode "2" runs the
            // action on code 2, while code 5 only drops the pending call.
            if (userCall.action != null && Convert.ToInt32(userCall.actionCode) == code)
            {
                userCall.action ();
            }

            userCall = null;
        }
    }

    // 分享
    public void ShareExternalCall(string msg)
    {
        Debug.Log ("ShareExternalCall(+" + msg + ")");
        Dictionary<string,string> rspMsg = AnySDKUtil.stringToDictionary(msg);
        int code = Convert.ToInt32(rspMsg ["code"]);
        string message = rspMsg["msg"];

        // Only success (0) and failure (1) send ANYSDK_SHARE_RESULT, with the code as body; codes
        // 2 and 3 and unlisted codes send nothing.
        switch (code)
        {
            // 分享成功回调
            case 0:
                {
                    GlobalFunctions.SendNotification("ANYSDK_SHARE_RESULT", 0);
                }
                break;
            // 分享失败回调
            case 1:
                {
                    GlobalFunctions.SendNotification("ANYSDK_SHARE_RESULT",1);
                }
                break;
            // 分享取消回调
            case 2:
                break;
            // 分享被拒绝回调
            case 3:
                break;
        }
    }

    // 支付
    public void IAPExternalCall(string msg)
    {
        Debug.Log ("IAPExternalCall(" + msg + ")");
        Dictionary<string,string> rspMsg = AnySDKUtil.stringToDictionary(msg);
        int code = Convert.ToInt32(rspMsg ["code"]);
        string message = rspMsg["msg"];

        // Only code 0 sends ANYSDK_PAYRESULT, with the stored payconfigId as body; every other
        // code ends without a notification.
        switch (code)
        {
            // 支付成功回调
            case 0:
                {
                    GlobalFunctions.SendNotification("ANYSDK_PAYRESULT", payconfigId);
                }
                break;
            // 支付失败回调
            case 1:
                break;
            // 取消支付回调
            case 2:
                break;
            // 支付进程中回调
            case 3:

                break;
            // 支付超时回调
            case 4:
                break;
            // 支付时间大于50s
            case 7:
                break;
        }
        // Cleared after any code, so a later callback that comes without a new PayForProduct would
        // report 0.
        payconfigId = 0;
    }

    // 调取支付
    public void PayForProduct(int payconfigId, string ext = null)
    {
        // Stored before the lookup, so it stays set when no pay data exists and the method returns
        // early.
        this.payconfigId = payconfigId;
        Dictionary<string, string> info = new Dictionary<string, string>();
        PayData data = GlobalFunctions.GetProxy<PublicTConfigProxy>().GetPayData(payconfigId);
        if (data == null)
        {
            OutLog.Log("____________________" + payconfigId);
            return;
        }
        RoleData role = GlobalFunctions.GetRoleData();
        // 商品Id [必填]
        info["Product_Id"] = data.paycode;
        // 商品价格 [必填]
        info["Product_Price"] = data.value.ToString();
        // 商品名称 [必填]
        info["Product_Name"] = data.name;
        // 服务器Id[必填]
        info["Server_Id"] = "1";
        // 商品数量 [必填]
        info["Product_Count"] = "1";
        // [必填]
        info["Role_Id"] = role.id.ToString();
        //[必填]没有角色名填和ID相同的数值
        info["Role_Name"] = role.name;
        // [必填]角色等级
        info["Role_Grade"] = role.level.ToString();
        //[必填]角色所拥有的绑定Anysdk币
        info["Role_Balance"] = role.diamond.ToString();
        // 扩展参数 [非必填]
        if (!string.IsNullOrEmpty(ext))
            info["EXT"] = ext;
        AnySDKIAP.getInstance().payForProduct(info, string.Empty);
    }

    public void Share(string imgaUrl)
    {
        Dictionary<string,string> stShareInfo = new Dictionary<string,string> ();
        // 分享的标题 [必填]
        stShareInfo ["title"] = "111";
        /* 分享标题的网络链接, 目前只支持微信好友与微信朋友圈 [非必填] 
        微信好友分享时，url可用
        微信朋友圈分享时，帖子用
        */
        stShareInfo ["titleUrl"] = "";
        /* 分享描述信息 [非必填]
        微信好友分享时，image可用
        微信朋友圈分享时，用不了
        */
        stShareInfo ["site"] = "22";
        // 分享内站点的网络链接, 目前只支持微信朋友圈 [非必填]
        stShareInfo ["siteUrl"] = "";
        // 分享文字,微博必填 [非必填]
        stShareInfo ["text"] = "";

        /* 分享图片的网络链接, 目前只支持新浪微博, Qzone, Renren [非必填]
        这个图片会被下载到本地，然后在分享。在微信，和Facebook的分享API里不好用。。。。在微信上只显示一个可怕的链接
        目前值的形式为：http://www.baidu.com/img/xin_logo.png
        */
        stShareInfo ["imageUrl"] = imgaUrl;

        // Title and site are fixed literals; only the image URL comes from the caller.
        AnySDKShare.getInstance ().share (stShareInfo);
    }

    public void USECallFunction(AnySdkUSERCall value)
    {
        userCall = value;
        // The boxed param is wrapped by its runtime type; any type other than int, bool, string or
        // float keeps the empty AnySDKParam made first.
        if (value.param != null)
        {
            AnySDKParam param;
            param = new AnySDKParam(); ;
            if (value.param is int)
            {
                param = new AnySDKParam((int)value.param);
            }
            else if (value.param is bool)
            {
                param = new AnySDKParam((bool)value.param);
            }
            else if (value.param is string)
            {
                param = new AnySDKParam((string)value.param);
            }
            else if (value.param is float)
            {
                param = new AnySDKParam((float)value.param);
            }
            // The call goes to the user plugin when that plugin reports support for the function,
            // and otherwise to the IAP plugin.
            if (AnySDKUser.getInstance().isFunctionSupported(value.functionName))
            {
                AnySDKUser.getInstance().callFuncWithParam(value.functionName, param);
            }
            else
            {
                AnySDKIAP.getInstance().callFuncWithParam(value.functionName, param, "");
            }
        }
        else
        {
            if (AnySDKUser.getInstance().isFunctionSupported(value.functionName))
            {
                // The cast selects the list overload so that null means no parameters.
                AnySDKUser.getInstance().callFuncWithParam(value.functionName, (List<AnySDKParam>)null);
            }
            else
            {
                AnySDKIAP.getInstance().callFuncWithParam(value.functionName, (List<AnySDKParam>)null,string.Empty );
            }
        }
    }

    public void StartPush()
    {
        // Starts push with the login name as the only parameter.
        AnySDKParam param = new AnySDKParam(GlobalVariables.LoginName);
        AnySDKPush.getInstance().callFuncWithParam("startPush", param);
    }

    public void CallMethod(string functionName,string param)
    {
        // Android only: invokes a Java method by name on Unity's current activity with one string
        // argument; the using blocks dispose both JNI wrappers.
        using (AndroidJavaClass jc = new AndroidJavaClass(UNITY_CLASS))
        using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
        {
            jo.Call(functionName, param);
        }
    }
}
