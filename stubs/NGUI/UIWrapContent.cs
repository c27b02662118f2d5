// Stand-in for NGUI's UIWrapContent (plug-in not available): lines its children up one item size apart along the scroll
// view's axis and asks onInitializeItem to fill each with the data of its place (realIndex 0, -1, -2... downwards,
// 0, 1, 2... to the right), within minIndex..maxIndex when those differ. Nothing scrolls here, so items are not re-wrapped.
using System.Collections.Generic;
using UnityEngine;

public class UIWrapContent : MonoBehaviour
{
	public delegate void OnInitializeItem(GameObject go, int wrapIndex, int realIndex);

	public int itemSize = 100;
	public int minIndex;
	public int maxIndex;
	public OnInitializeItem onInitializeItem;

	void Start() { SortAlphabetically(); }

	public void SortAlphabetically()
	{
		Transform t = transform;
		List<Transform> children = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i) children.Add(t.GetChild(i));
		children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		bool horizontal = sv != null && sv.movement == UIScrollView.Movement.Horizontal;
		for (int i = 0; i < children.Count; ++i)
		{
			Transform child = children[i];
			child.localPosition = horizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
			int realIndex = horizontal ? i : -i;
			if (onInitializeItem != null && (minIndex == maxIndex || (minIndex <= realIndex && realIndex <= maxIndex)))
				onInitializeItem(child.gameObject, i, realIndex);
		}
	}
}
