/*
 * When a collider tagged as the player enters this trigger, posts the OnReiniciandoAmbulancia
 * notification through ManagerNotificaciones.
 */
using UnityEngine;

public class CatchAllAgua : MonoBehaviour {

	void OnTriggerEnter(Collider col) {
		
		if(col.CompareTag(CadenaMensajes.tagJugador)) {
			Singleton<ManagerNotificaciones>.Instance.PostNotification(this, NombresNotificaciones.OnReiniciandoAmbulancia);
		}
	}
}
