// Stand-in for Unity's Renderer (engine not available): nothing is drawn. Bounds are a unit box through the object's
// transform (a unit quad scaled by the object); materials and sorting values are kept.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		static readonly List<string> s_SortingLayers = new List<string> { "Default" };
		Material[] m_Materials = new Material[0];
		int m_SortingLayerID;

		public bool enabled { get; set; } = true;

		public Bounds bounds => Physics.BoxBounds(transform, Vector3.zero, Vector3.one);

		public Material[] sharedMaterials { get { return (Material[])m_Materials.Clone(); } set { m_Materials = value != null ? (Material[])value.Clone() : new Material[0]; } }
		// As in the engine, reading materials gives this renderer its own copies of shared materials.
		public Material[] materials
		{
			get { for (int i = 0; i < m_Materials.Length; i++) if (m_Materials[i] != null && !m_Owned.Contains(m_Materials[i])) { m_Materials[i] = new Material(m_Materials[i]); m_Owned.Add(m_Materials[i]); } return (Material[])m_Materials.Clone(); }
			set { sharedMaterials = value; }
		}
		readonly HashSet<Material> m_Owned = new HashSet<Material>();

		public int sortingOrder { get; set; }
		public int sortingLayerID { get { return m_SortingLayerID; } set { m_SortingLayerID = value; } }
		// Sorting layers are numbered in the order their names are first used; "Default" is 0.
		public string sortingLayerName
		{
			get { return m_SortingLayerID >= 0 && m_SortingLayerID < s_SortingLayers.Count ? s_SortingLayers[m_SortingLayerID] : ""; }
			set { int i = s_SortingLayers.IndexOf(value ?? "Default"); if (i < 0) { s_SortingLayers.Add(value); i = s_SortingLayers.Count - 1; } m_SortingLayerID = i; }
		}
	}
}
