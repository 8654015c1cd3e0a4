/*
 * Coordinates the main menu's three panels: menu, settings and exit. Each has an AnimacionFadeGUI.
 * The settings and exit panels start deactivated. Fading one in activates it and plays the fade;
 * fading it out plays the reverse fade and deactivates the panel once the fade time has passed.
 */
using UnityEngine;

public class ManagerAnimacionesMenuPrincipal : MonoBehaviour {
    public GameObject panelMenu;
    private AnimacionFadeGUI fadeMenu;
    public GameObject panelSettings;
    private AnimacionFadeGUI fadeSettings;
    public GameObject panelExit;
    private AnimacionFadeGUI fadeExit;

    void Start() {
        
        fadeMenu = panelMenu.GetComponent<AnimacionFadeGUI>();
        fadeSettings = panelSettings.GetComponent<AnimacionFadeGUI>();        
        fadeExit = panelExit.GetComponent<AnimacionFadeGUI>();
        // The fade components are fetched before the panels are deactivated.
        DesactivarExit();
        DesactivarSettings();


    }

    public void FadeMenuIn() {
        fadeMenu.Reset();
    }

    public void FadeMenuOut()
    {
        fadeMenu.ResetReversa();
    }

    public void FadeSettingsIn() {
        // Cancelling a pending deactivation stops a quick out-then-in sequence from hiding the
        // panel partway through the fade-in.
        CancelInvoke("DesactivarSettings");
        panelSettings.SetActive(true);
        fadeSettings.Reset();
    }

    public void FadeSettingsOut() {

        fadeSettings.ResetReversa();
        // The wait uses only tiempoDuracion and ignores the fade's delay, so with tiempoDuracion 1
        // and delay 0.5 the panel is deactivated 1 second after this call.
        Invoke("DesactivarSettings", fadeSettings.tiempoDuracion);
        
    }

    public void FadeExitIn() {
        CancelInvoke("DesactivarExit");
        panelExit.SetActive(true);
        fadeExit.Reset();
    }

    public void FadeExitOut() {
        
        fadeExit.ResetReversa();
        Invoke("DesactivarExit", fadeExit.tiempoDuracion);
        
    }

    /// <summary>
    /// This hides the menu at once, without a fade.
    /// </summary>
    public void FadeMenuSALIRJUEGO() {        
        fadeMenu.gameObject.SetActive(false);        
    }

    public void FadeExitSALIRJUEGO() {
        fadeExit.gameObject.SetActive(false);
    }

    private void DesactivarExit() {
        panelExit.SetActive(false);
    }

    private void DesactivarSettings() {
        panelSettings.SetActive(false);
    }
}
