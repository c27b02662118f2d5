/*
 * Holds sign-in reward config and handles the two sign-in messages from the server. The config
 * dictionary starts empty and is replaced when the queued text resource is parsed. The info
 * message opens the sign-in panel with the day and a claimed flag. The result message syncs
 * resources and shows the panel again. Depending on the reward id, it then shows an award panel or
 * hands the rest of the buffer to the card proxy.
 */
using System.Collections.Generic;

public class SignInProxy : PureMVC.Patterns.Proxy, IConfigProxy
{
    public static string Proxy_Name = "SignInProxy";
    private const string SignInData_CONFIG = "Sign_config";
    private Dictionary<int, SignInData> m_SignInDataDic = new Dictionary<int, SignInData>();
    public SignInProxy() : base(Proxy_Name)
    {

    }

    public void LoadData(System.Action<bool> LoadComplete)
    {
        Singleton<QueueLoader>.instance.PushLoader(QueueLoadData.Create(SignInData_CONFIG, ResType.Text, ParseData));
    }

    public void ParseData(HResource resource)
    {
        m_SignInDataDic = ConfigTools.ParseConfig<SignInData>((resource as HText).m_Text);
    }

    public SignInData GetData(int Id)
    {
        SignInData data = null;
        m_SignInDataDic.TryGetValue(Id, out data);
        // Missing ids, including any id asked for before the config is parsed, log an error and
        // return null.
        if (data == null)
        {
            Debug.LogError("不存在的签到配置:" + Id);
        }
        return data;
    }

    public void S2cSingnInInfo(UnitySocket.ByteArray bytes)
    {
        short signInday = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        short state = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        // Any positive state becomes true in the panel's second argument.
        GlobalFunctions.OpenPanel(WindowID.WindowID_SignInPanel, new object[] { signInday, state > 0 });
    }

    public void S2cSingnIn(UnitySocket.ByteArray bytes)
    {
        short day = UnitySocket.DeCodeMsg.DecodeShort(bytes);
        int itemid = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        int itemcount = UnitySocket.DeCodeMsg.DecodeInt(bytes);
        GlobalVariables.IsNeedShowSignIn = false;
        List<int> list = new List<int>();
        // Reward ids 1 and 2 send the list {1} to SendResSyn without looking up an item.
        if (itemid == 1 || itemid == 2)
        {
            list.Add(1);
            GlobalFunctions.SendResSyn(list);
        }
        else
        {
            ItemData newData = GlobalFunctions.GetProxy<ItemProxy>().GetData(itemid);
            if (newData != null)
            {
                list.Add(8);
                GlobalFunctions.SendResSyn(list);
            }
            else
            {

                list.Add(7);
                GlobalFunctions.SendResSyn(list);
                // For ids with no item config, the remaining buffer goes to CardProxy.S2CAddCard.
                // The sign-in panel then reopens after 0.5 seconds, and no award panel is shown.
                GlobalFunctions.GetProxy<CardProxy>().S2CAddCard(bytes);
                Singleton<TimeInfoManager>.instance.AddTimer(0.5f, () =>
                {
                    GlobalFunctions.OpenPanel(WindowID.WindowID_SignInPanel, new object[] { day, false });
                });
                return;
            }
        }
        GlobalFunctions.OpenPanel(WindowID.WindowID_SignInPanel, new object[] { day, false });

        GlobalFunctions.OpenPanel(WindowID.WindowID_GetAwardPanel, new int[] { itemid, itemcount });
    }
}


public class SignInData : BaseConfig
{
    public int Id;
    public int itemId;
    public int itemCount;
    public string rankcard;
    public void Init() { }
}
