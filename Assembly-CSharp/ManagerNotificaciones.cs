using UnityEngine;

/// <summary>
/// Posts a notification by calling the method of that name, with the sender, on every live
/// object whose components have one.
/// </summary>
public class ManagerNotificaciones : Singleton<ManagerNotificaciones> {

	public void PostNotification(Component sender, string nombre) {
		foreach(GameObject objeto in FindObjectsOfType(typeof(GameObject))) {
			objeto.SendMessage(nombre, sender, SendMessageOptions.DontRequireReceiver);
		}
	}
}

public class NombresNotificaciones {
	public static readonly string OnReiniciandoAmbulancia = "OnReiniciandoAmbulancia";
}
