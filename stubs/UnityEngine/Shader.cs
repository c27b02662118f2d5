// Stand-in for Unity's Shader (engine not available): a named handle; nothing is compiled or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		Shader(string name) { this.name = name; }
		// Every name is known here, as no shader code exists to be missing; the same name gives the same shader.
		public static Shader Find(string name)
		{
			if (name == null) return null;
			Shader s;
			if (!s_Shaders.TryGetValue(name, out s) || !s) s_Shaders[name] = s = new Shader(name);
			return s;
		}
	}
}
