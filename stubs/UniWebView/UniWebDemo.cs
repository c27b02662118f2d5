// Stand-in for the UniWebView plug-in's demo script UniWebDemo: there is no web view here, so the alert is not shown.
using UnityEngine;

public class UniWebDemo : MonoBehaviour
{
	public void ShowAlertInWebview(float time, bool first)
	{
	}
}
