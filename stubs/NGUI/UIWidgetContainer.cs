// Stand-in for NGUI's UIWidgetContainer (plug-in not available): base of the controls that hold widgets.
using UnityEngine;

public abstract class UIWidgetContainer : MonoBehaviour
{
}
