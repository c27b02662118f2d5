/*
 * Enemy that can be trodden on once, after which its collision with the hero is ignored. It plays
 * a smash sound whenever it is set dead.
 */
using UnityEngine;

public class SpikeMonster : Enemy
{
	private bool m_bTread;

	protected override void InitSelf()
	{
        m_bTread = false;

        // Falls back to a fixed model when none is set.
        if (string.IsNullOrEmpty(defaultRes))
        {
            defaultRes = "C_Monter_Wugui_02";
        }

		m_BodyAni = new AnimationObject(transform, "default");
		m_BodyAni.SetBody(defaultRes, "stand", true, OnBodyLoadComplete);

        gameObject.layer = LayerMask.NameToLayer("Enemy");
		
		base.InitSelf();
	}

	public override bool SetDeadState(DEAD_TYPE deadType, bool bLoop = false)
    {
        SoundManager.GetInstance().PlaySound(SoundType.MON_SMASH, false);
		return base.SetDeadState(deadType, bLoop);
	}

	public override void OnHeroTread()
	{
		// The flag makes the tread notice go out only once per InitSelf.
		if(!m_bTread)
        {
            m_bTread = true;
            GlobalFunctions.SendNotification("HERO_TREAD_ENEMY", this);
        }
	}
	
	protected override void OnEnemyCollisionHero()
	{
		if(!m_bTread)
			base.OnEnemyCollisionHero();
	}
}
