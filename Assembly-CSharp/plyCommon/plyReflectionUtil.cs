using UnityEngine;

namespace plyCommon
{
	/// <summary>
	/// Conversions of any value to the engine's types; false when the value is none of them.
	/// </summary>
	public static class plyReflectionUtil
	{
		public static bool TryGetColor(object o, out Color value)
		{
			value = o is Color ? (Color)o : Color.black;
			return o is Color;
		}

		/// <summary>
		/// A Vector2, or a Vector3 without its z.
		/// </summary>
		public static bool TryGetVector2(object o, out Vector2 value)
		{
			Vector3 v3 = o is Vector3 ? (Vector3)o : Vector3.zero;
			value = o is Vector2 ? (Vector2)o : new Vector2(v3.x, v3.y);
			return o is Vector2 || o is Vector3;
		}

		/// <summary>
		/// A Vector3, or a Vector2 with z = 0.
		/// </summary>
		public static bool TryGetVector3(object o, out Vector3 value)
		{
			if (o is Vector2) { value = new Vector3(((Vector2)o).x, ((Vector2)o).y, 0); return true; }
			value = o is Vector3 ? (Vector3)o : Vector3.zero;
			return o is Vector3;
		}
	}
}
