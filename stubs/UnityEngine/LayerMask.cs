// Stand-in for Unity's LayerMask (engine not available): a bit mask of layers, and the project's layer table:
// the engine's built-in layers 0-5 and, from 8 on, every layer name the game uses.
namespace UnityEngine
{
	public struct LayerMask
	{
		static readonly string[] s_Layers = new string[32];

		static LayerMask()
		{
			s_Layers[0] = "Default"; s_Layers[1] = "TransparentFX"; s_Layers[2] = "Ignore Raycast"; s_Layers[4] = "Water"; s_Layers[5] = "UI";
			string[] user = { "Friend", "Jump", "Dash", "Dead", "HitGround", "Enemy", "FlyUnit_Enemy", "FlyUnit", "Building", "Bridge",
				"AirPlatform", "Item", "SceneChecker", "RidingChecker", "CompaignJump", "OnlyEnemy", "Nothing" };
			for (int i = 0; i < user.Length; i++) s_Layers[8 + i] = user[i];
		}

		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
		public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }

		// -1 for a name not in the table, as the engine answers.
		public static int NameToLayer(string layerName)
		{
			for (int i = 0; i < 32; i++) if (s_Layers[i] != null && s_Layers[i] == layerName) return i;
			return -1;
		}
		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? s_Layers[layer] ?? "" : ""; }
		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames) { int l = NameToLayer(n); if (l >= 0) mask |= 1 << l; }
			return mask;
		}
	}
}
