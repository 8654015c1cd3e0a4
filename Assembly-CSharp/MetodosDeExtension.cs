using UnityEngine;

public static class MetodosDeExtension {

	/// <summary>
	/// The T on the same object, added when there is none.
	/// </summary>
	public static T GetOrAddComponent<T>(this Component componente) where T : Component {
		T resultado = componente.GetComponent<T>();
		if(resultado == null) {
			resultado = componente.gameObject.AddComponent<T>();
		}
		return resultado;
	}
}
