/*
 * Runs a stored callback with this GameObject after a delay through Invoke; each pending invoke
 * calls whichever callback was set last.
 */
using System;
using UnityEngine;

public class DelayCallback : MonoBehaviour
{
	private Action<GameObject> m_CallBack;

	public void DelayToDo(float time, Action<GameObject> callBack)
	{
		m_CallBack = callBack;
		base.Invoke("DelayDoAction", time);
	}

	private void DelayDoAction()
	{
		if (m_CallBack != null)
		{
			m_CallBack(base.gameObject);
		}
	}
}
