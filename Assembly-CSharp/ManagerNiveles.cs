/*
 * Tracks which levels are locked or beaten and decides whether the next level may be unlocked.
 * CargarDatos reads each level's flags from PlayerPrefs once, using 1-based keys.
 * PuedeDesbloquearNivel checks the rules in order and shows the matching message through avisos.
 * Start must run before CargarDatos, because Start sets cantNiveles from BuyCarSingleton.
 */
using UnityEngine;

public class ManagerNiveles : MonoBehaviour {

	private int cantNiveles = 20;

	private string claveNivelSuperado = CadenaMensajes.clave_NivelSuperado;
	private string claveNivelBloqueadoSiguiente = CadenaMensajes.clave_NivelBloqueadoSiguiente;
	private string claveCantEstrellas = CadenaMensajes.clave_CantEstrellas;

	private nivel[] niveles;
	
	private bool cargoDatos;
	
	private bool yaDesbloqueoUnNivel;
	
	public ManagerAvisosJuego avisos;
	
	// Use this for initialization
	void Start () {
		cargoDatos = yaDesbloqueoUnNivel = false;
		cantNiveles = Singleton<BuyCarSingleton>.Instance.CantNiveles;
	}
	
	public void PuedeDesbloquearOtroNivel(bool puede) {
		yaDesbloqueoUnNivel = !puede;
	}
	
	public void CargarDatos() {
		if(!cargoDatos) {
			niveles = new nivel[cantNiveles];
			for(int i = 0; i < cantNiveles; i++) {
				int bloqueado = PlayerPrefs.GetInt(claveNivelBloqueadoSiguiente + (i + 1).ToString());
				// PlayerPrefs.GetInt returns 0 for a missing key, so a level with no saved data
				// counts as unlocked, not beaten and with zero stars.
				if(bloqueado == 1) {
					// nivel is a struct, so writing through niveles[i] changes the array element
					// in place.
					niveles[i].bloqueado = true;
				}
				else {
					niveles[i].bloqueado = false;
				}
				niveles[i].nombreNivel = claveNivelBloqueadoSiguiente + (i + 1).ToString();
				niveles[i].nroNivel = i + 1;
				niveles[i].fueSuperado = PlayerPrefs.GetInt(claveNivelSuperado + (i + 1).ToString());
				niveles[i].cantEstrellas = PlayerPrefs.GetInt(claveCantEstrellas + (i + 1).ToString());
			}
			cargoDatos = true;
			// Level 1 is always unlocked, whatever the saved data says.
			niveles[0].bloqueado = false;
		}
	}
	
	public bool PuedeDesbloquearNivel(int nroNivel) {
		int resultado = 0;
		CargarDatos();

		// The flag set through PuedeDesbloquearOtroNivel(false) blocks every unlock.
		if(!yaDesbloqueoUnNivel) {
			// resultado counts the checks passed before one fails and selects the message below.
			// For example, level 3 with level 2 unlocked but not beaten stops at 3, which gives
			// Falta_Superar_Anterior.
			resultado++;
			if(nroNivel > 1) {
				resultado++;
				// nroNivel - 2 is the previous level's index: for level 3 it reads niveles[1],
				// which holds level 2.
				if(!niveles[nroNivel - 2].bloqueado) {
					resultado++;
					if(niveles[nroNivel - 2].fueSuperado == 1) {
						resultado++;
						avisos.PlayAnimation(CadenaMensajes.desbloqueoInicio + 
						                     nroNivel.ToString() +
						                     CadenaMensajes.desbloqueoFinal);
						return true;
					}
				}
			}
		}
		string mensaje = string.Empty;
		switch(resultado) {
			case 0:
				mensaje = CadenaMensajes.managerNiveles_Ya_Desbloqueo;
				break;
			// resultado 1 is reached only when nroNivel is 1 or less.
			case 1:
				mensaje = CadenaMensajes.managerNiveles_Esta_Desbloqueado;
				break;
			case 2:
				mensaje = CadenaMensajes.managerNiveles_Esta_Bloqueado_Anterior;
				break;
			case 3:
				mensaje = CadenaMensajes.managerNiveles_Falta_Superar_Anterior;
				break;
		}
		avisos.PlayAnimation(mensaje);
		return false;
	}
	
	private struct nivel {
		public bool bloqueado;
		public string nombreNivel;
		public int nroNivel;
		public int fueSuperado;
		public int cantEstrellas;
	}
}
