/*
 * Base scene object that tracks whether it is in view and can run an action after a delay.
 */
using UnityEngine;
using System;
using System.Collections;

public class SceneObject : MonoBehaviour
{
	private bool        m_bInVisible;

	public bool IsVisible
	{
		get
		{
			return m_bInVisible;
		}
	}

	protected virtual void OnEnterToView()
	{
		m_bInVisible = true;
	}
	
	protected virtual void OnExitToView()
	{
		m_bInVisible = false;
	}
	
	/// <summary>
	/// When the object is inactive, the action is dropped without running.
	/// </summary>
	public void DelayDoAction(Action action, float delayTime)
	{
		if(gameObject.activeInHierarchy)
			StartCoroutine(DoAction(action, delayTime));
	}
	
	IEnumerator DoAction(Action action, float delayTime)
	{
		yield return new WaitForSeconds(delayTime);
		action();
	}
}
