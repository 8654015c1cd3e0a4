/*
 * Fades a UI panel's child Graphics in and out and switches its buttons and CanvasGroup on or off
 * to match. Awake gathers the children, saves each Selectable's transition and colours, and then
 * either hides everything or runs a delayed intro fade. Reset and ResetReversa are the public
 * entry points: they set interactivity first, snap the alpha to the fade's start value, and use
 * Invoke to run the timed fade after delay. Every scheduled step is called by method name through
 * Invoke, so renaming one of those methods stops it from running, and no error is reported.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class AnimacionFadeGUI : MonoBehaviour {

    /// <summary>
    /// This field is never assigned after its initialiser, so forward fades always run from alpha 0
    /// to toTargetAlfa (1) and reverse fades run from 1 back to 0.
    /// </summary>
    private float fromAlfa;
    private float toTargetAlfa = 1;
    public float tiempoDuracion = 1;
    public float delay = 0;
    /// <summary>
    /// When true, fades keep running while Time.timeScale is 0. The intro fade passes a literal
    /// true instead of this field.
    /// </summary>
    private bool ignoreTimeScale = true;
    public bool iniciarDesactivado;

    /// <summary>
    /// When true, the first intro fade sets delay to 0, so later Reset calls start fading at once.
    /// </summary>
    public bool aplicarDelaySoloAlInicio = true;

    private Graphic[] imagenes;
    private Selectable[] selectablesADesactivar;
    /// <summary>
    /// These arrays are parallel to selectablesADesactivar: index i in each one belongs to the same
    /// Selectable.
    /// </summary>
    private Selectable.Transition[] transicionBotones;
    private ColorBlock[] colorsBotones;
    private ColorBlock[] colorsBotonesDesactivados;
    private CanvasGroup canvas;

    /// <summary>
    /// The order matters. Selectables must be collected before CargarTransicionesYColoresBotones,
    /// which sizes its arrays from them, and InitFade runs last so it can call Activar on the saved
    /// data.
    /// </summary>
    private void Awake(){
        canvas = GetComponent<CanvasGroup>();
        imagenes = GetComponentsInChildren<Graphic>();
        selectablesADesactivar = GetComponentsInChildren<Selectable>();
        CargarTransicionesYColoresBotones();
        InitFade();
    }

    private void InitFade(){
        if (imagenes == null){
            return;
        }

        // A panel that starts hidden gets alpha 0, disabled Graphics and blocked input, and stays
        // that way until Reset is called.
        if (iniciarDesactivado == true){
            for (int i = 0; i < imagenes.Length; i++){
                imagenes[i].CrossFadeAlpha(0, 0, true);
                imagenes[i].enabled = false;
            }
            Activar(false);
        }else{
            IniciarFadeInit();
        }
    }

    private void IniciarFadeInit(){
        if (imagenes == null){
            return;
        }

        // This snaps every Graphic to the start alpha with zero duration and hides it until the
        // delayed AplicarFadeInit enables it again.
        for (int i = 0; i < imagenes.Length; i++){
            imagenes[i].CrossFadeAlpha(fromAlfa, 0, true);
            imagenes[i].enabled = false;
        }

        Invoke("AplicarFadeInit", delay);
    }

    private void AplicarFadeInit(){
        if (imagenes == null){
            return;
        }
        for (int i = 0; i < imagenes.Length; i++){
            imagenes[i].enabled = true;
            imagenes[i].CrossFadeAlpha(toTargetAlfa, tiempoDuracion, true);
        }
        if (aplicarDelaySoloAlInicio == true){
            delay = 0;
        }
        // By this point delay may already be 0. For example, with tiempoDuracion 1, delay 2 and
        // aplicarDelaySoloAlInicio set, the component is removed 1 second after the fade starts.
        if (toTargetAlfa == 0 && fromAlfa == 0)
        {
            Invoke("EliminarComponente", GetTiempoDuracionMasDelay());
        }
    }

    private void IniciarFade() {
        if (imagenes == null)
        {
            return;
        }

        for (int i = 0; i < imagenes.Length; i++)
        {
            // This null check skips child Graphics that have been destroyed since the last scan.
            if (imagenes[i] != null)
            {
                imagenes[i].CrossFadeAlpha(fromAlfa, 0, true);
                imagenes[i].enabled = false;
            }
        }

        Invoke("AplicarFade", delay);
    }

    private void IniciarFadeReversa()
    {
        if (imagenes == null)
        {
            return;
        }

        for (int i = 0; i < imagenes.Length; i++)
        {
            if (imagenes[i] != null)
            {
                // The reverse fade starts from toTargetAlfa and animates back to fromAlfa in
                // AplicarFadeReversa.
                imagenes[i].CrossFadeAlpha(toTargetAlfa, 0, true);
                imagenes[i].enabled = false;
            }
        }

        Invoke("AplicarFadeReversa", delay);
    }

    private void AplicarFade(){
        if (imagenes == null)
        {
            return;
        }
        for (int i = 0; i < imagenes.Length; i++){
            if (imagenes[i] != null){
                imagenes[i].enabled = true;
                imagenes[i].CrossFadeAlpha(toTargetAlfa, tiempoDuracion, ignoreTimeScale);
            }
        }
    }

    private void AplicarFadeReversa()
    {
        if (imagenes == null)
        {
            return;
        }
        for (int i = 0; i < imagenes.Length; i++)
        {
            if (imagenes[i] != null)
            {
                imagenes[i].enabled = true;
                imagenes[i].CrossFadeAlpha(fromAlfa, tiempoDuracion, ignoreTimeScale);
            }
        }
    }

    private void EliminarComponente()
    {
        // Destroy(this) removes only this component; the GameObject and its Graphics remain.
        Destroy(this);
    }

    public void Reset(){
        // Interaction is turned on before the fade-in starts, so buttons respond even while they
        // are still transparent.
        Activar(true);
        IniciarFade();
    }

    public void ResetReversa(){
        // Input is blocked immediately, before the fade-out finishes.
        Activar(false);
        IniciarFadeReversa();
    }

    /// <summary>
    /// For example, tiempoDuracion 1 and delay 0.5 give 1.5. After the first intro fade with
    /// aplicarDelaySoloAlInicio set, the result is just tiempoDuracion.
    /// </summary>
    public float GetTiempoDuracionMasDelay(){
        return (tiempoDuracion + delay);
    }

    private void CargarTransicionesYColoresBotones(){
        transicionBotones = new Selectable.Transition[selectablesADesactivar.Length];
        colorsBotones = new ColorBlock[selectablesADesactivar.Length];
        colorsBotonesDesactivados = new ColorBlock[selectablesADesactivar.Length];
        for (int i = 0; i < selectablesADesactivar.Length; i++){

            this.transicionBotones[i] = selectablesADesactivar[i].transition;
            this.colorsBotones[i] = selectablesADesactivar[i].colors;

            // Only disabledColor is set in this entry: the saved disabled colour with its alpha
            // forced to 0.
            this.colorsBotonesDesactivados[i].disabledColor = new Color(colorsBotones[i].disabledColor.r, colorsBotones[i].disabledColor.g, colorsBotones[i].disabledColor.b, 0);

        }
    }

    /// <summary>
    /// The CanvasGroup flags are written inside the loop, so a panel with no Selectables keeps its
    /// current blocksRaycasts and interactable values. Turning on restores each saved transition;
    /// turning off sets Transition.None.
    /// </summary>
    private void Activar(bool activar){
        if (selectablesADesactivar!= null){
            for (int i = 0; i < selectablesADesactivar.Length; i++){
                if (activar == true){
                    canvas.blocksRaycasts = activar;
                    canvas.interactable = activar;
                    selectablesADesactivar[i].transition = transicionBotones[i];
                    selectablesADesactivar[i].interactable = true;
                }else{
                    selectablesADesactivar[i].transition = Selectable.Transition.None;
                    canvas.blocksRaycasts = activar;
                    canvas.interactable = activar;
                    selectablesADesactivar[i].interactable = false;
                }
            }
        }
    }

    /// <summary>
    /// Only the Graphic list is refreshed here. The Selectable list and the saved transitions are
    /// not, so Activar keeps using the original buttons.
    /// </summary>
    public void ActualizarListaDeObjetosEnAnimacion()
    {
        imagenes = GetComponentsInChildren<Graphic>();
    }
}
