/*
 * Keeps one parallax strip of background pieces laid out edge to edge along local x, and recycles
 * them as the layer scrolls. Start measures each transform in segments into a Segment record and
 * chains the records rightward. Scroll shifts every record's center, moves the transforms and
 * stores the x shift. The next Update uses that stored shift to move a piece that has left view,
 * as judged by IsVisible, from one end of segmentList to the other. IsVisible must be assigned
 * before the first Update that follows a nonzero scroll.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BackgroundLayer : MonoBehaviour
{
	/// <summary>
	/// Distance, in local units, that each piece is pulled into its neighbour, so that adjacent
	/// edges overlap instead of just touching.
	/// </summary>
	public float overlap;
	
	public Transform[] segments;
	
	internal Predicate<Bounds> IsVisible;
	
	public List<Segment> segmentList = new List<Segment>();
	
	/// <summary>
	/// Last x shift passed to Scroll; Update clears it at the end of each frame, so pieces are
	/// recycled only on frames with movement.
	/// </summary>
	private float offsetX;
	
	// Use this for initialization
	void Start ()
	{
		PrepareList(segmentList);
		Align(segmentList);
	}
	
	public void ResetLayer()
	{
		// Sorting by index restores the array order, which Update changes as it moves pieces
		// between the ends of the list.
		segmentList.Sort((Segment lhs,Segment rhs) => {
			return lhs.index.CompareTo(rhs.index);
		}
		);
		foreach(Segment seg in segmentList)
		{
			seg.center = seg.originalCenter;
		}
		Align(segmentList);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A negative shift moves content left, so only the leftmost piece can leave view; it is
		// placed right of the last piece and moved to the list's end.
		if(offsetX < 0)
		{
			Segment first = segmentList[0];
			Bounds bounds = GetWorldBounds(first);
			if(!IsVisible(bounds))
			{
				Segment last = segmentList[segmentList.Count - 1];
				AlignSegment(last,first,true);
				segmentList.Remove(first);
				segmentList.Add(first);
				ApplyPosition(segmentList);
			}
		}
		else if(offsetX > 0)
		{
			// A positive shift is the mirror case: the invisible rightmost piece is placed left of
			// the first piece and inserted at index 0.
			Segment last = segmentList[segmentList.Count - 1];
			Bounds bounds = GetWorldBounds(last);
			if(!IsVisible(bounds))
			{
				Segment first = segmentList[0];
				AlignSegment(first,last,false);
				segmentList.Remove(last);
				segmentList.Insert(0,last);
				ApplyPosition(segmentList);
			}
		}
		offsetX = 0;
	}
	
	/// <summary>
	/// Sets only target's center x. Example: reference center 0 and width 10, target width 6,
	/// overlap 1 gives 0+5+3-1=7 to the right, or -7 to the left.
	/// </summary>
	private void AlignSegment(Segment reference, Segment target,bool toRight)
	{
		float newX = 0.0f;
		if(toRight)
		{
			newX = reference.center.x + reference.size.x / 2 + target.size.x / 2 - overlap;
		}
		else
		{
			newX = reference.center.x - reference.size.x / 2 - target.size.x / 2 + overlap;
		}
		Vector3 newCenter = target.center;
		newCenter.x = newX;
		target.center = newCenter;
	}
	
	void OnDrawGizmosSelected()
	{
		Gizmos.color = Color.yellow;
		
		foreach(Segment segment in segmentList)
		{
			Bounds b = GetWorldBounds(segment);
			Gizmos.DrawWireCube(b.center,b.size);
		}
	}
	
	public void Scroll(Vector3 offset)
	{
		int count = segmentList.Count;
		for(int i = 0;i< count;++i)
		{
			segmentList[i].center += offset;
		}
		ApplyPosition(segmentList);
		offsetX = offset.x;
	}
	
	/// <summary>
	/// The center is transformed to world space, but the size is used as stored.
	/// </summary>
	private Bounds GetWorldBounds(Segment segment)
	{
		Vector3 worldCenter = transform.TransformPoint(segment.center);
		return new Bounds(worldCenter,segment.size);
	}
	
	/// <summary>
	/// Writes only the x of each node; offsetX re-adds the gap between the transform's pivot and
	/// its renderer center, so the renderer center lands on the record's center while y and z stay
	/// as set.
	/// </summary>
	private void ApplyPosition(List<Segment> list)
	{
		int count = list.Count;
		for(int i = 0;i< count;++i)
		{
			Segment s = list[i];
			Vector3 worldCenter = transform.TransformPoint(s.center);
			Vector3 pos = s.node.position;
			pos.x = s.offsetX + worldCenter.x;
			s.node.position = pos;
		}
	}
	
	/// <summary>
	/// The first record keeps its measured center and each later one is chained to the right of its
	/// predecessor. Example: with overlap 1, widths 10 then 6 and a first center of 0, the second
	/// center becomes 7.
	/// </summary>
	private void Align(List<Segment> list)
	{
		Segment first = list[0];
		int count = list.Count;
		for(int i = 1; i < count;++i)
		{
			Segment second = list[i];
			float newX = first.center.x + first.size.x / 2 + second.size.x / 2 - overlap;
			Vector3 secondCenter = second.center;
			secondCenter.x = newX;
			second.center = secondCenter;
			first = second;
		}
		ApplyPosition(list);
	}
	
	/// <summary>
	/// Aligns a fresh list built from segments, so the transforms move but segmentList and its
	/// centers are left as they were.
	/// </summary>
	public void AlignSegments()
	{
		List<Segment> newList = new List<Segment>();
		PrepareList(newList);
		Align(newList);
	}
	
	/// <summary>
	/// Creates one record per segments entry, with the center in this layer's local space; index
	/// counts up from 0 in array order, which is the key ResetLayer sorts by.
	/// </summary>
	private void PrepareList(List<Segment> list)
	{
		list.Clear();
		int index = 0;
		int count = segments.Length;
		for(int i = 0;i < count;i++)
		{
			Transform segment = segments[i];
			Segment item = new Segment();
			item.node = segment;
			Bounds b = GlobalFunctions.CalculateRendererBounds(segment);
			item.offsetX = segment.position.x - b.center.x;
			Vector3 center = transform.InverseTransformPoint(b.center);
			item.center = center;
			item.size = b.size;
			item.originalCenter = center;
			item.index = index++;
			list.Add(item);
		}
	}
	
	public class Segment
	{
		public Transform node;
		
		public float offsetX;
		
		public Vector3 center;
		
		public Vector3 size;
		
		public Vector3 originalCenter;
		
		public int index;
	}
}
