/*
 * Drives the main menu. Awake loads the BuyCarSingleton values and adds a Config component. Start
 * applies the saved volume through the slider and fades the music in. Escape toggles the exit
 * panel through enPausa. The other public methods fade panels through
 * ManagerAnimacionesMenuPrincipal, load the level-select or buy-car scene, or quit. Each scene
 * change and the quit save the volume first.
 */
using UnityEngine;

using UnityEngine.UI;

public class ManagerLogicaMenuPrincipal : MonoBehaviour {

	private string nombreNivel;
	private readonly string claveVolumen = CadenaMensajes.clave_volumen;
	private readonly string claveNivelACargar = CadenaMensajes.clave_nivel_a_cargar;
	public MusicManager musicManager;
	
	public float duracionFadeMusica = 2.0f;
	
	private ManagerAnimacionesMenuPrincipal anim;
	private bool enPausa;
	
	public Slider sliderVolumen;
	

	void Awake() {
		Singleton<BuyCarSingleton>.Instance.CargarValores();
		gameObject.AddComponent("Config");
		RenderSettings.ambientLight = new Color(0,0,0,0);
	}
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.HasKey(claveVolumen)) {
			// Only the slider is set here. CambiarVolumenGlobal below applies the slider's value
			// to the music.
			sliderVolumen.value = PlayerPrefs.GetFloat(claveVolumen);
		}
		else {
			AudioListener.volume = 1.0f;
			sliderVolumen.value = AudioListener.volume;
		}
	
		musicManager.CambiarVolumenGlobal(sliderVolumen.value);
		musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);
		
		anim = GetComponent<ManagerAnimacionesMenuPrincipal>();

	}
	
	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(enPausa) {
				OcultarExit();
			}
			else {
				MostrarExit();
			}
		}
	}
	
	public void SalirDePausa() {
		musicManager.GuardarVolumen();		
		anim.FadeMenuIn();
		anim.FadeSettingsOut();
	}
	
	public void CargarNivel() {
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3f, false);
		nombreNivel = CadenaMensajes.menu_level_select;
		// Unlike CargarShop, the level select loads at once and does not wait for the music fade.
		CargarScreen();
		anim.FadeMenuOut();
	}
	
	public void CambiarVolumen() {
		musicManager.CambiarVolumenGlobal(sliderVolumen.value);
	}
	
	public void GuardarVolumen() {
		musicManager.GuardarVolumen();
	}
	
	public void Salir() {
		PlayMusicFadeOut();
		anim.FadeExitOut();
		anim.FadeMenuSALIRJUEGO();
		
		// Quit runs after a third of duracionFadeMusica, about 0.67 s by default, and saves the
		// volume before the application closes.
		Invoke("Quit", duracionFadeMusica / 3f);
	}
	
	private void Quit() {
		musicManager.GuardarVolumen();
		Application.Quit();
	}
	
	public void MostrarExit() {
		anim.FadeMenuOut();
		anim.FadeExitIn();
		enPausa = true;
	}
	
	public void OcultarExit() {
		anim.FadeMenuIn();
		anim.FadeExitOut();
		enPausa = false;
	}
	
	public void MostrarSettings() {
		anim.FadeMenuOut();
		anim.FadeSettingsIn();
	}
	
	public void PlayMusicFadeOut() {
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3f, false);
	}
	
	private void CargarScreen() {
		musicManager.GuardarVolumen();
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
	}
	
	private void CargarLevel() {
		musicManager.GuardarVolumen();
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
	}

	private void CargarNivelSinAnimacion() {
		musicManager.GuardarVolumen();
		Application.LoadLevel(nombreNivel);
	}
	
	public void CargarShop() {
		anim.FadeMenuOut();
		enPausa = true;
		// ManagerBuyCar reads this key, and when it equals CadenaMensajes.menu_principal it
		// continues to level select instead of to a level.
		PlayerPrefs.SetString(claveNivelACargar, Application.loadedLevelName);
		PlayerPrefs.Save();		
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3f, false);
		nombreNivel = CadenaMensajes.menu_buy_car;
		Invoke("CargarScreen", duracionFadeMusica / 3f);
	}
}
