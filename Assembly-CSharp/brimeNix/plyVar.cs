using System.Collections.Generic;
using UnityEngine;
using plyCommon;

namespace brimeNix
{
	public enum VariableType
	{
		SystemObject, Bool, Int, Float, String, Color, Rect, Vector2, Vector3, UnityObject
	}

	/// <summary>
	/// A named variable. Bool, Int, Float and String values live in their own fields; any other
	/// value is kept in objectValue, and type tells which one holds it.
	/// </summary>
	public class plyVar
	{
		public string name;
		public VariableType type;
		public bool boolValue;
		public int intValue;
		public float floatValue;
		public string stringValue;
		public object objectValue;

		/// <summary>
		/// Stores the value and takes the type from it.
		/// </summary>
		public void SetValue(object value)
		{
			objectValue = null;
			if (value is bool) { type = VariableType.Bool; boolValue = (bool)value; }
			else if (value is int) { type = VariableType.Int; intValue = (int)value; }
			else if (value is float) { type = VariableType.Float; floatValue = (float)value; }
			else if (value is string) { type = VariableType.String; stringValue = (string)value; }
			else
			{
				objectValue = value;
				type = value is Color ? VariableType.Color : value is Rect ? VariableType.Rect : value is Vector2 ? VariableType.Vector2 :
					value is Vector3 ? VariableType.Vector3 : value is Object ? VariableType.UnityObject : VariableType.SystemObject;
			}
		}

		public object GetValue()
		{
			switch (type)
			{
				case VariableType.Bool: return boolValue;
				case VariableType.Int: return intValue;
				case VariableType.Float: return floatValue;
				case VariableType.String: return stringValue;
				default: return objectValue;
			}
		}

		public override string ToString()
		{
			object v = GetValue();
			return v == null ? "" : v.ToString();
		}

		/// <summary>
		/// A Bool, or an Int (non-zero is true); any other type gives false.
		/// </summary>
		public bool TryGetBool(out bool value)
		{
			value = type == VariableType.Bool ? boolValue : type == VariableType.Int && intValue != 0;
			return type == VariableType.Bool || type == VariableType.Int;
		}

		/// <summary>
		/// An Int, or a Float cut to its whole part; any other type gives 0.
		/// </summary>
		public bool TryGetInt(out int value)
		{
			value = type == VariableType.Int ? intValue : type == VariableType.Float ? (int)floatValue : 0;
			return type == VariableType.Int || type == VariableType.Float;
		}

		/// <summary>
		/// A Float, or an Int; any other type gives 0.
		/// </summary>
		public bool TryGetFloat(out float value)
		{
			value = type == VariableType.Float ? floatValue : type == VariableType.Int ? intValue : 0f;
			return type == VariableType.Float || type == VariableType.Int;
		}

		public bool TryGetColor(out Color value) { return plyReflectionUtil.TryGetColor(GetValue(), out value); }
		public bool TryGetVector2(out Vector2 value) { return plyReflectionUtil.TryGetVector2(GetValue(), out value); }
		public bool TryGetVector3(out Vector3 value) { return plyReflectionUtil.TryGetVector3(GetValue(), out value); }

		public bool TryGetRect(out Rect value)
		{
			value = objectValue is Rect ? (Rect)objectValue : new Rect();
			return objectValue is Rect;
		}

		public bool TryGetUnityObject(out Object value)
		{
			value = objectValue as Object;
			return value != null;
		}

		public bool TryGetComponent(out Component value)
		{
			value = objectValue as Component;
			return value != null;
		}

		/// <summary>
		/// A GameObject, or the GameObject of a Component.
		/// </summary>
		public bool TryGetGameObject(out GameObject value)
		{
			Component c = objectValue as Component;
			value = c != null ? c.gameObject : objectValue as GameObject;
			return value != null;
		}
	}

	/// <summary>
	/// Variables by name; setting a missing one creates it.
	/// </summary>
	public class plyVarList
	{
		private Dictionary<string, plyVar> vars = new Dictionary<string, plyVar>();

		public plyVar Get(string name)
		{
			plyVar v;
			vars.TryGetValue(name, out v);
			return v;
		}

		public object GetValue(string name)
		{
			plyVar v = Get(name);
			return v == null ? null : v.GetValue();
		}

		public plyVar SetValue(string name, object value)
		{
			plyVar v = Get(name);
			if (v == null) { v = new plyVar { name = name }; vars[name] = v; }
			v.SetValue(value);
			return v;
		}
	}
}
