/*
 * Turns a UI group's interactivity on or off by toggling the CanvasGroup's raycast and
 * interactable flags and swapping each Selectable's ColorBlock. Awake collects the Selectables
 * from the children or from this object only, saves their colours, and then optionally starts
 * disabled and/or schedules re-enabling after tiempoParaActivarDelayed.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public class DesactivarInteractividadUI : MonoBehaviour {

    public bool iniciarDesactivado;
    public bool desactivarChildren = true;
    /// <summary>
    /// A negative value, such as the default -1, means no delayed activation is scheduled. A value
    /// of 0 or more schedules Activar(true) after that many seconds.
    /// </summary>
    public float tiempoParaActivarDelayed = -1;
    private Selectable[] botonesADesactivar;
    private Selectable.Transition[] transicionBotones;
    private ColorBlock[] colorsBotones;
    private ColorBlock[] colorsBotonesDesactivados;
    private CanvasGroup canvas;

    private void Awake(){
        canvas = GetComponent<CanvasGroup>();
        // The Selectable set is fixed at Awake; buttons added later are not tracked.
        if (desactivarChildren == true){
            botonesADesactivar = GetComponentsInChildren<Selectable>();
        }else{
            botonesADesactivar = GetComponents<Selectable>();
        }
        CargarTransicionesYColoresBotones();
        // With iniciarDesactivado set and a delay of 2, the group starts blocked and becomes
        // interactive again 2 seconds later.
        if (iniciarDesactivado == true){
            DesactivarDelayed();
        }

        if (tiempoParaActivarDelayed >= 0){
            Invoke("IniciarDelayed", tiempoParaActivarDelayed);
        }
    }

    /// <summary>
    /// The CanvasGroup flags are set inside the loop, so when there are no Selectables they are
    /// left as they were. Turning on restores the colours saved in Awake.
    /// </summary>
    public void Activar(bool activar){
        if (botonesADesactivar != null){
            for (int i = 0; i < botonesADesactivar.Length; i++){
                if (activar == true){
                    canvas.blocksRaycasts = activar;
                    canvas.interactable = activar;
                    botonesADesactivar[i].colors = colorsBotones[i];
                }else{
                    botonesADesactivar[i].colors = colorsBotonesDesactivados[i];
                    canvas.blocksRaycasts = activar;
                    canvas.interactable = activar;
                }
            }
        }
    }

    private void IniciarDelayed(){
        Activar(true);
    }

    private void DesactivarDelayed()
    {
        Activar(false);
    }

    /// <summary>
    /// All three arrays are sized from botonesADesactivar, so an index is valid only for the list
    /// captured in Awake.
    /// </summary>
    private void CargarTransicionesYColoresBotones()
    {
        transicionBotones = new Selectable.Transition[botonesADesactivar.Length];
        colorsBotones = new ColorBlock[botonesADesactivar.Length];
        colorsBotonesDesactivados = new ColorBlock[botonesADesactivar.Length];
        for (int i = 0; i < botonesADesactivar.Length; i++)
        {

            this.transicionBotones[i] = botonesADesactivar[i].transition;
            this.colorsBotones[i] = botonesADesactivar[i].colors;

            // Only disabledColor is written: the button's own disabled colour with alpha 0.
            this.colorsBotonesDesactivados[i].disabledColor = new Color(botonesADesactivar[i].colors.disabledColor.r, botonesADesactivar[i].colors.disabledColor.g, botonesADesactivar[i].colors.disabledColor.b, 0);

        }
    }
}
