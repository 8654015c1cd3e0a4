using UnityEngine;

/// <summary>
/// One T per game. Instance finds the scene's T, or makes an object holding one that is kept
/// across scene loads.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instancia;

	public static T Instance {
		get {
			if(instancia == null) {
				// A T being added is found here too, so its own Awake can ask for Instance.
				instancia = (T) FindObjectOfType(typeof(T));
				if(instancia == null) {
					GameObject objeto = new GameObject("(singleton) " + typeof(T).Name);
					instancia = objeto.AddComponent<T>();
					DontDestroyOnLoad(objeto);
				}
			}
			return instancia;
		}
	}
}
