// Stand-in for NGUI's SpringPanel (plug-in not available): springs a panel's object to a local position over the frames
// (the clip offset moving back the same amount), then stops and calls onFinished.
using UnityEngine;

public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target = Vector3.zero;
	public float strength = 10f;
	// The files pass this flag as a fourth argument without telling its sense; it is kept and has no effect here.
	public bool flag;
	public OnFinished onFinished;

	void Update()
	{
		float delta = RealTime.deltaTime;
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - (float)System.Math.Exp(-strength * delta));
		bool done = Vector3.Distance(after, target) < 0.01f;
		if (done) after = target;
		transform.localPosition = after;
		UIPanel panel = GetComponent<UIPanel>();
		if (panel != null) panel.clipOffset -= new Vector2(after.x - before.x, after.y - before.y);
		if (done)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = go.GetComponent<SpringPanel>();
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		UIScrollView sv = go.GetComponent<UIScrollView>();
		if (sv != null) sv.Remember();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength, bool flag)
	{
		SpringPanel sp = Begin(go, pos, strength);
		sp.flag = flag;
		return sp;
	}
}
