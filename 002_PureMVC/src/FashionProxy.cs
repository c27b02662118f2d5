/*
 * Sends the role's outfit to the server and exposes an atlas from a held asset bundle.
 * UpdateRoleFashion encodes four ints in fixed order (clothes, head, hand, foot) and sends them as
 * one message, so the receiver must read them in that order.
 */
#region

using PureMVC.Interfaces;
using PureMVC.Patterns;
using UnitySocket;

#endregion

public class FashionProxy : Proxy, IConfigProxy
{
    public static string Proxy_Name = "FashionProxy";

    private const string FASHION_ATLAS = "Fashion.assetbundle";

    private UnityEngine.AssetBundle m_FashionAssetbundle;

    public FashionProxy()
        : base(Proxy_Name)
    {
    }

    public void LoadData(System.Action<bool> LoadComplete)
    {
    }

    void OnFashionAtlasLoaded(HResource resouce)
    {
        m_FashionAssetbundle = (resouce as HAtlasAsset).m_AssetBundle;
    }

    public AtlasAsset GetFashionAtlas()
    {
        // Returns null when the bundle's main asset is not an AtlasAsset.
        return m_FashionAssetbundle.mainAsset as AtlasAsset;
    }

    public void UpdateRoleFashion()
    {
        ByteArray ba = new ByteArray();
        var roleData = GlobalFunctions.GetRoleData();
        EnCodeMsg.EncodeInt(ba, roleData.clothes);
        EnCodeMsg.EncodeInt(ba, roleData.head);
        EnCodeMsg.EncodeInt(ba, roleData.hand);
        EnCodeMsg.EncodeInt(ba, roleData.foot);
        GlobalFunctions.SendByteArrayMsg("3013", ba);
    }
}
