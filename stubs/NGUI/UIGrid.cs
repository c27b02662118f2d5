// Stand-in for NGUI's UIGrid (plug-in not available): lays its (active) children out in cells, in rows or columns,
// at Start and on the frame after repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
	public enum Arrangement { Horizontal, Vertical }
	public enum Sorting { None, Alphabetic, Horizontal, Vertical }
	public delegate void OnReposition();

	public Arrangement arrangement = Arrangement.Horizontal;
	public Sorting sorting = Sorting.None;
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public bool hideInactive = true;
	public OnReposition onReposition;
	bool mReposition;

	public bool repositionNow { get { return mReposition; } set { mReposition = value; } }

	void Start() { Reposition(); }

	void Update()
	{
		if (mReposition) Reposition();
	}

	public List<Transform> GetChildList()
	{
		Transform t = transform;
		List<Transform> result = new List<Transform>();
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!hideInactive || child.gameObject.activeSelf) result.Add(child);
		}
		if (sorting == Sorting.Alphabetic) result.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
		else if (sorting == Sorting.Horizontal) result.Sort((a, b) => a.localPosition.x.CompareTo(b.localPosition.x));
		else if (sorting == Sorting.Vertical) result.Sort((a, b) => b.localPosition.y.CompareTo(a.localPosition.y));
		return result;
	}

	public Transform GetChild(int index)
	{
		List<Transform> children = GetChildList();
		return index >= 0 && index < children.Count ? children[index] : null;
	}

	/// <summary>
	/// This stub always lays children out from the grid's origin, with the first cell at zero,
	/// whereas NGUI's UIGrid also offers a pivot offset, smooth animation and keeping within the
	/// panel.
	/// </summary>
	public virtual void Reposition()
	{
		mReposition = false;
		List<Transform> children = GetChildList();
		for (int i = 0; i < children.Count; ++i)
		{
			int x = maxPerLine > 0 ? i % maxPerLine : i;
			int y = maxPerLine > 0 ? i / maxPerLine : 0;
			Transform t = children[i];
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, z)
				: new Vector3(cellWidth * y, -cellHeight * x, z);
		}
		if (onReposition != null) onReposition();
	}
}
