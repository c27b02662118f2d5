/*
 * Text resource read from a folder chosen by the caller; HPrefabPacker reads config XML from
 * m_Text after load.
 */
using UnityEngine;
public class HText : HResource
{
    public string m_Text;

    public HText(string resName, string directory)
        : base(resName)
    {
        GenerateFinalPath(directory);
    }

    public override void Destory()
    {
        m_Text = null;
        base.Destory();
    }

    public override void LoadResComplete(WWW www)
    {
        m_Text = www.text;
        base.LoadResComplete(www);
    }
}
