/*
 * Runs a screen that offers an ad or a way out. On start it restores the saved volume and fades
 * the music in. Leaving fades the panel and the music out over duracionFadeMusica seconds, then
 * either loads the main menu scene or shows the ChartBoost more-apps screen. The delayed steps run
 * through Invoke by method name.
 */
using UnityEngine;

public class ManagerAD : MonoBehaviour {
    private readonly string claveVolumen = CadenaMensajes.clave_volumen;

    private MusicManager musicManager;
    private AnimacionFadeGUI fade;
    private GameObject panelAD;
    private bool enPausa;
    public float duracionFadeMusica = 2;

    void Awake() {
        RenderSettings.ambientLight = new Color(0, 0, 0, 0);
    }

    void Start()
    {
        panelAD = ManagerReferencias.Instance.ObtenerReferencia(NombresReferencias.NOMBRES_REFERENCIAS.PANEL_AD);

        musicManager = GetComponent<MusicManager>();
        float volume;
        // The saved volume is used when present; otherwise the current AudioListener volume is
        // kept.
        if (PlayerPrefs.HasKey(claveVolumen))
        {
            volume = PlayerPrefs.GetFloat(claveVolumen);
        }
        else
        {
            volume = AudioListener.volume;
        }

        musicManager.CambiarVolumenGlobal(volume);
        musicManager.PlayMusicaConFadeInGlobal(duracionFadeMusica, true);
        // The fade is fetched after the panel reference, so PANEL_AD must resolve to an object
        // that has an AnimacionFadeGUI.
        fade = panelAD.GetComponent<AnimacionFadeGUI>();
    }

    void Update() {
        // enPausa makes Escape trigger Salir only once. Salir itself sets it, but CargarAD does
        // not.
        if (Input.GetKeyDown(KeyCode.Escape) && !enPausa)
        {
            Salir();
        }
    }

    public void Salir() {
        PrepararGUIParaDesaparecer();
        
        // The scene load waits the same time as the music fade-out, so the music has finished
        // fading when the menu loads.
        Invoke("CargarLevel", this.duracionFadeMusica);
        this.enPausa = true;
        
    }

    public void CargarAD()
    {
        PrepararGUIParaDesaparecer();
        Invoke("CargarJuegoAD", this.duracionFadeMusica);
    }

    private void PrepararGUIParaDesaparecer()
    {
        // ResetReversa blocks input on the panel right away, which stops repeated clicks during
        // the fade.
        fade.ResetReversa();
        musicManager.PlayMusicaConFadeOutGlobal(this.duracionFadeMusica, false);
    }

    private void CargarJuegoAD()
    {
        ChartBoostAndroid.cacheMoreApps();
        ChartBoostAndroid.showMoreApps();
    }

    private void CargarLevel()
    {
        SMGameEnvironment.Instance.SceneManager.LoadScreen(CadenaMensajes.menu_principal, "SMFadeTransition");
    }

}
