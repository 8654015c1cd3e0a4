/*
 * Runs the buy-car screen. Start restores the saved volume, fades the music in and reads the next
 * scene from the PlayerPrefs key shared with the menus. If that key names the main menu or the ad
 * scene, the name becomes a flag and the key is deleted. Update keeps the gold label current and
 * maps Escape to VolverAlMenuPrincipal. Both exit methods fade out the menu and the music and load
 * the next scene after a third of duracionFadeMusica. Each finished interstitial grants 1000 gold.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerBuyCar : MonoBehaviour {

	private string nombreNivel;
	
	private readonly string claveVolumen = CadenaMensajes.clave_volumen;
	private readonly string claveNivelACargar = CadenaMensajes.clave_nivel_a_cargar;
	private string nombreNivelACargar = string.Empty;
	
	private MusicManager musicManager;
	
	public float duracionFadeMusica = 2.0f;
	
	private AnimacionFadeGUI fadeSeleccionNivel;
	private bool enPausa;
	
	private Text _score;
	
	private bool cargarEscenaAD;
	private bool cargarLevelSelect;
	
	void Awake() {
		//Desactivamos la iluminacion ambiental
		RenderSettings.ambientLight = new Color(0,0,0,0);
		// The handler is subscribed here and removed in OnDestroy, so the static event stops
		// calling this manager once it is destroyed.
		ChartBoostAndroidManager.didFinishInterstitialEvent += didFinishInterstitial;
	}

	void OnDestroy() {
		ChartBoostAndroidManager.didFinishInterstitialEvent -= didFinishInterstitial;
	}

	// Use this for initialization
	void Start () {
		musicManager = GameObject.FindGameObjectWithTag("MusicManager").GetComponent<MusicManager>();
		_score = Singleton<ManagerReferencias>.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.TOTAL_MONEY).GetComponent<Text>();
		
		if(PlayerPrefs.HasKey(claveVolumen)) {
			AudioListener.volume = PlayerPrefs.GetFloat(claveVolumen);
		}
		else {
			AudioListener.volume = 1.0f;
		}
		musicManager.CambiarVolumenGlobal(AudioListener.volume);
		
		GameObject menuSeleccionNivel = GameObject.FindGameObjectWithTag("MenuBuyCar");
		fadeSeleccionNivel = menuSeleccionNivel.GetComponent<AnimacionFadeGUI>();
		
		musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);
		
		enPausa = false;

		if(PlayerPrefs.HasKey(claveNivelACargar)) {
			nombreNivelACargar = PlayerPrefs.GetString(claveNivelACargar);
		}
		else {
			// When no level is stored, continuing from this screen starts the first level.
			nombreNivelACargar = CadenaMensajes.nombre_primer_nivel;
		}
		
		if(PlayerPrefs.GetString(claveNivelACargar).CompareTo(CadenaMensajes.menu_principal) == 0 || PlayerPrefs.GetString(claveNivelACargar).CompareTo(CadenaMensajes.nivel_AD) == 0) {
			if(PlayerPrefs.GetString(claveNivelACargar).CompareTo(CadenaMensajes.nivel_AD) == 0) {
				cargarEscenaAD = true;
			}
			else if(PlayerPrefs.GetString(claveNivelACargar).CompareTo(CadenaMensajes.menu_principal) == 0) {
				cargarLevelSelect = true;
			}
			// The key is cleared so the flag is not picked up again on a later visit to this
			// screen.
			PlayerPrefs.DeleteKey(claveNivelACargar);
			PlayerPrefs.Save();
		}
	}
	
	void Update() {
		_score.text = Singleton<ScoreManager>.Instance.score.totalGold.ToString();
		
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(!enPausa) {
				// enPausa is set back to false only in Start, so Escape triggers the return once
				// per scene load.
				enPausa = true;
				VolverAlMenuPrincipal();
			}
		}
	}

	public void VolverAlMenuPrincipal() {
		
		fadeSeleccionNivel.ResetReversa();
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3f, false);
	
		if(cargarEscenaAD) {
			nombreNivel = CadenaMensajes.nivel_AD;
		}
		else {
			nombreNivel = CadenaMensajes.menu_principal;
		}
		// With the default 2.0 s the scene loads after about 0.67 s, while the music is still
		// fading out.
		Invoke("CargarScreen", duracionFadeMusica / 3f);
	}
	
	public void CargarNivelJuego() {
		fadeSeleccionNivel.ResetReversa();
		musicManager.PlayMusicaConFadeOutGlobal(duracionFadeMusica / 3f, false);
	
		if(cargarLevelSelect) {
			nombreNivel = CadenaMensajes.menu_level_select;
			//Guardamos escena actual
			PlayerPrefs.SetString(claveNivelACargar, Application.loadedLevelName);
			PlayerPrefs.Save();		
			Invoke("CargarScreen", duracionFadeMusica / 3f);
			return;
		}
		else {
			nombreNivel = nombreNivelACargar;
		}
		// The first level goes through LoadFirstLevel. Any other name is loaded by name with
		// LoadLevel.
		if(nombreNivel.CompareTo(CadenaMensajes.nombre_primer_nivel) == 0) {
			Invoke("CargarPrimerNivel", duracionFadeMusica / 3f);
		}
		else {
			Invoke("CargarLevel", duracionFadeMusica / 3f);
		}
	}
	
	private void CargarScreen() {
		SMGameEnvironment.Instance.SceneManager.LoadScreen(nombreNivel, "SMFadeTransition");
	}
	private void CargarLevel() {
		SMGameEnvironment.Instance.SceneManager.LoadLevel(nombreNivel, "SMFadeTransition");
	}
	private void CargarPrimerNivel() {
		SMGameEnvironment.Instance.SceneManager.LoadFirstLevel("SMFadeTransition");
	}
	
	public void ShowADS() {
		ChartBoostAndroid.cacheInterstitial("default");
		ChartBoostAndroid.showInterstitial("default");
	}
	
	private void didFinishInterstitial(string location)
	{
		Debug.Log("didFailToLoadInterstitialEvent: "+location);
		
		// Each finished interstitial adds 1000 to the total gold, which is then written through
		// Score.saveStatus.
		Singleton<ScoreManager>.Instance.score.totalGold += 1000;
		PlayerPrefs.Save();
		Singleton<ScoreManager>.Instance.score.saveStatus();
	}
}
