/*
 * Magnet companion that, each frame while its magnet is on and it is alive, collects every
 * Item-layer object within m_fMagnetRegion whose type matches collectType. Instead of settling at
 * the target height, it drifts up and down around it.
 */
using UnityEngine;

public class FlyMagnet : FlyCompanion
{
	public float flyRegion;
	public CollectType collectType;

	float m_YSpeed = 150f;

	protected override void OnFrame ()
	{
		base.OnFrame ();
		ProcessMagnet ();
	}

	void ProcessMagnet()
	{
		if (IsMagnet&&!IsDead())
		{
			Vector3 pos = transform.position;

			float maxDistance = m_fMagnetRegion;	
			Collider[] colliders = Physics.OverlapSphere(pos, maxDistance, 1<<LayerMask.NameToLayer("Item"));
			
			// Go through all the items in range and collect the matching ones
			foreach (Collider c in colliders) {
				// 获取道具信息
				CollectableItem ci = c.GetComponent<CollectableItem>();
				if(ci != null && ci.m_Type == collectType)
				{
					// 给予道具
					ci.OnCollect(this);
				}
			}
		}
	}

	protected override void CheckMoveState ()
	{
		// Replaces the base movement entirely, using the same catch-up formula as FollowHeroObject
		// but a bobbing vertical speed in place of the height snap.
		if (m_bFollow)
		{
			if (CheckDistance())
			{
				float distance = GetDistanceFromTarget();
				float cost = distance/MoveSpeed;
				m_HorizontalSpeed = MoveSpeed*(1-cost);
			}
		}
		else
		{
			m_HorizontalSpeed = MoveSpeed;
		}
		Vector3 pos = transform.position;
		// m_YSpeed only flips sign once y leaves the band 100 above or below the target, so the
		// companion swings between the two edges at 150.
		if(pos.y > m_TargetPos.y + 100.0f)
			m_YSpeed = - 150;
		else if(pos.y < m_TargetPos.y - 100.0f)
			m_YSpeed = 150;
		m_VerticalSpeed = m_YSpeed;
	}
}
