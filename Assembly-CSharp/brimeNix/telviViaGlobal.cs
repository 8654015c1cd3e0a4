using UnityEngine;

namespace brimeNix
{
	/// <summary>
	/// The scene's global variables, shared by every telviVia Object.
	/// </summary>
	public class telviViaGlobal : MonoBehaviour
	{
		private plyVarList variables = new plyVarList();

		public plyVar GetVariable(string name) { return variables.Get(name); }
		public object GetVarValue(string name) { return variables.GetValue(name); }
		public plyVar SetVarValue(string name, object value) { return variables.SetValue(name, value); }
	}
}
