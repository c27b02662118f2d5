/*
 * Audio resource from the sounds folder; the clip is taken from the WWW before the base call
 * disposes it.
 */
using UnityEngine;

public class HAudio : HResource
{
	public AudioClip m_AudioClip;

    public HAudio(string resName)
        : base(resName)
	{
		GenerateFinalPath("sounds/");
	}
	
	public override void Destory()
	{
		m_AudioClip = null;
		base.Destory();
	}
	
	public override void LoadResComplete(WWW www)
    {
        m_AudioClip = www.GetAudioClip(false);
		base.LoadResComplete (www);
    }
}
