// Stand-in for NGUI's UIDrawCall (plug-in not available): the render queue of a batch of widgets.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
	public int renderQueue { get; set; }
}
