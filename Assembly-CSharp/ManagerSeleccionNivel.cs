/*
 * Runs the level-select screen. Start restores the saved volume and fades the music in. If the
 * shared PlayerPrefs key holds CadenaMensajes.menu_buy_car, Start sets saltearBuyCar and deletes
 * the key. CargarNivel stores the chosen level under that key, then either loads the level
 * directly or goes to the buy-car screen, which reads the key later. CambiarEstado fades out the
 * music and the menu and delays the scene load. Once etapa leaves SELECCION_DE_NIVEL, Escape is
 * ignored.
 */
using UnityEngine;

public class ManagerSeleccionNivel : MonoBehaviour {

	private string nombreNivel;
	private readonly string claveVolumen = CadenaMensajes.clave_volumen;
	private readonly string claveNivelACargar = CadenaMensajes.clave_nivel_a_cargar;
	
	private enum ETAPA_MENU_SELECCION {
		SELECCION_DE_NIVEL, CARGANDO_NUEVO_NIVEL, CARGANDO_MENU_PRINCIPAL, SALIENDO, FINAL
	}
	private ETAPA_MENU_SELECCION etapa;
	
	private MusicManager musicManager;
	
	public float duracionFadeMusica = 2.0f;
	
	private AnimacionFadeGUI fadeSeleccionNivel;
	
	private bool saltearBuyCar;
	
	void Awake() {
		RenderSettings.ambientLight = new Color(0,0,0,0);
	}
	
	void Start () {
		
		musicManager = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManager>();
		
		if(PlayerPrefs.HasKey(claveVolumen)) {
			AudioListener.volume = PlayerPrefs.GetFloat(claveVolumen);
		}
		else {
			AudioListener.volume = 1.0f;
		}
		musicManager.CambiarVolumenGlobal(AudioListener.volume);

		etapa = ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL;

		GameObject menuSeleccionNivel = GameObject.FindGameObjectWithTag("MenuSeleccionNivel");
		fadeSeleccionNivel = menuSeleccionNivel.GetComponent<AnimacionFadeGUI>();
		
		musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);
		
		// Only a match with menu_buy_car sets the flag. Any other stored value stays in the key.
		if(PlayerPrefs.GetString(claveNivelACargar).CompareTo(CadenaMensajes.menu_buy_car) == 0) {
			saltearBuyCar = true;
			PlayerPrefs.DeleteKey(claveNivelACargar);
			PlayerPrefs.Save();		
		}
	}
	
	void Update() {
		if(etapa == ETAPA_MENU_SELECCION.SELECCION_DE_NIVEL) {
			if(Input.GetKeyUp(KeyCode.Escape)) {
				MostrarMenuDeSalida();
			}
		}
	}
	
	public void MostrarMenuDeSalida() {
		nombreNivel = CadenaMensajes.menu_principal;
		CambiarEstado(ETAPA_MENU_SELECCION.CARGANDO_MENU_PRINCIPAL);
	}
	
	public void SalirDelJuego() {
		CambiarEstado(ETAPA_MENU_SELECCION.SALIENDO);
	}
	
	private void CambiarEstado(ETAPA_MENU_SELECCION nuevaEtapa) {
		switch(nuevaEtapa) {
			case ETAPA_MENU_SELECCION.SALIENDO:
				Application.Quit();
				break;
			case ETAPA_MENU_SELECCION.CARGANDO_NUEVO_NIVEL:
				PrepararCargaDeNuevoNivel();
				if(saltearBuyCar) {
					// The delay is duracionFadeMusica / 3.5, about 0.57 s with the default 2.0.
					// This is a little shorter than the 0.67 s music fade started in
					// PrepararCargaDeNuevoNivel.
					Invoke("CargarLevel", duracionFadeMusica / 3.5f);	
				}
				else {
					Invoke("CargarScreen", duracionFadeMusica / 3.5f);
				}
				break;
			case ETAPA_MENU_SELECCION.CARGANDO_MENU_PRINCIPAL:
				PrepararCargaDeNuevoNivel();
				Invoke("CargarScreen", duracionFadeMusica / 3.5f);
				break;
		}
		// This overwrites the FINAL set by PrepararCargaDeNuevoNivel. In both cases etapa is no
		// longer SELECCION_DE_NIVEL, so Update stops handling Escape.
		etapa = nuevaEtapa;
	}
	
	private void PrepararCargaDeNuevoNivel() {
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica/ 3f, false);
		fadeSeleccionNivel.ResetReversa();
		etapa = ETAPA_MENU_SELECCION.FINAL;
	}
	
	public void CargarNivel(string nombreNivelACargar) {
		if(saltearBuyCar) {
			nombreNivel = nombreNivelACargar;
		}
		else {
			nombreNivel = CadenaMensajes.menu_buy_car;
		}
		// The choice is saved even when the route goes through the buy-car screen, which then
		// loads the level from this key.
		PlayerPrefs.SetString(claveNivelACargar, nombreNivelACargar);
		PlayerPrefs.Save();		
		CambiarEstado(ETAPA_MENU_SELECCION.CARGANDO_NUEVO_NIVEL);
	}
	
	private void CargarLevel() {
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
	}
	
	private void CargarScreen() {
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
	}
	
	private void CargarNivelSinAnimacion() {
		Application.LoadLevel(nombreNivel);
	}
}
