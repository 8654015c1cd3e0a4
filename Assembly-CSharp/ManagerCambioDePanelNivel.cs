/*
 * Pages through the level-select panels with back and forward buttons. Start finds the buttons and
 * the tagged panels, orders the panels by the number in their names, and half a second later shows
 * only the first one. IrAtras and IrAdelante hide the current panel, move ubicacionActual by one
 * and show the new panel. When a move reaches either end, the matching button is disabled and
 * greyed out.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerCambioDePanelNivel : MonoBehaviour {

	private Button botonAtras;
	private Button botonAdelante;
	
	private GameObject[] panelesGrupoNiveles;
	private int ubicacionActual;
	
	private Color colorAtrasActivo;
	private Color colorAdelanteActivo;
	/// <summary>
	/// This colour is used for disabled buttons. The active colours are whatever each button has at
	/// Start.
	/// </summary>
	private Color colorInactivo = new Color32(200,200,200,128);
	
	void Start () {
		
		botonAtras = GameObject.FindGameObjectWithTag(CadenaMensajes.tag_atras_seleccion_nivel).GetComponent<Button>();
		botonAdelante = GameObject.FindGameObjectWithTag(CadenaMensajes.tag_adelante_seleccion_nivel).GetComponent<Button>();
		
		colorAtrasActivo = botonAtras.image.color;
		colorAdelanteActivo = botonAdelante.image.color;

		botonAtras.enabled = false;
		botonAdelante.enabled = true;
		
		botonAtras.image.color = colorInactivo;
		
		GameObject[] gruposNiveles = GameObject.FindGameObjectsWithTag(CadenaMensajes.tag_panel_grupo_niveles);
		panelesGrupoNiveles = new GameObject[gruposNiveles.Length];
		
		for(int i = 0; i < panelesGrupoNiveles.Length; i++) {
			for(int j = 0; j < gruposNiveles.Length; j++) {
				// Slot i receives the first panel whose name contains i+1, so a name containing
				// "2" ends up in slot 1.
				if(gruposNiveles[j].name.Contains((i + 1).ToString())) {
					panelesGrupoNiveles[i] = gruposNiveles[j];
					break;
				}
			}
		}
		ubicacionActual = 0;
		Invoke("DesactivarPanelesInvoke", 0.5f);
	}
	
	private void DesactivarPanelesInvoke() {
		panelesGrupoNiveles[0].SetActive(true);
		for(int i = 1; i < panelesGrupoNiveles.Length; i++) {
			panelesGrupoNiveles[i].SetActive(false);
		}
	}
	
	public void IrAtras() {
		// Moving back from index 1 reaches the first panel, so the back button is disabled.
		if(ubicacionActual == 1) {
			botonAtras.enabled = false;
			botonAtras.image.color = colorInactivo;
		}
		
		if(ubicacionActual <= panelesGrupoNiveles.Length - 1) {
			botonAdelante.enabled = true;
			botonAdelante.image.color = colorAdelanteActivo;
		}
		
		panelesGrupoNiveles[ubicacionActual].SetActive(false);
		ubicacionActual--;
		panelesGrupoNiveles[ubicacionActual].SetActive(true);
	}
	
	public void IrAdelante() {
		// With three panels, moving forward from index 1 matches 3-2, so the forward button is
		// disabled and the move lands on the last index, 2.
		if(ubicacionActual == panelesGrupoNiveles.Length - 2) {
			botonAdelante.enabled = false;
			botonAdelante.image.color = colorInactivo;
		}
		
		if(ubicacionActual >= 0) {
			botonAtras.enabled = true;
			botonAtras.image.color = colorAtrasActivo;
			
		}
		
		panelesGrupoNiveles[ubicacionActual].SetActive(false);
		ubicacionActual++;
		panelesGrupoNiveles[ubicacionActual].SetActive(true);
	}
}
