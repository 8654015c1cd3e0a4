/*
 * At Start, sets the sibling CamSmoothFollow's target to the transform of the scene reference
 * chosen in objetoASeguir, which by default is the player's centre of mass.
 */
using UnityEngine;

public class BuscarTargetJugadorCamara : MonoBehaviour {

	private CamSmoothFollow camFollowEdy;
	
	public NombresReferencias.NOMBRES_REFERENCIAS objetoASeguir = NombresReferencias.NOMBRES_REFERENCIAS.CENTRO_DE_MASA_JUGADOR;
	
	// Use this for initialization
	void Start () {
		camFollowEdy = GetComponent<CamSmoothFollow>();
		camFollowEdy.target = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(objetoASeguir).transform;
	}
}
