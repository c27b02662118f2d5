// Stand-in for Unity's Material (engine not available): no drawing here; it keeps its shader, render queue and
// float properties. Renderer.materials makes copies with the copy constructor.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		public Material(Material source) { shader = source.shader; renderQueue = source.renderQueue; name = source.name; foreach (var kv in source.m_Floats) m_Floats[kv.Key] = kv.Value; }
		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public void SetFloat(string propertyName, float value) { m_Floats[propertyName] = value; }
	}
}
