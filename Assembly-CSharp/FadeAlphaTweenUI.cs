/*
 * Cross-fades the alpha of this object's Graphic, or of all its child Graphics, from fromAlfa to
 * toTargetAlfa, with an optional delay and optional self-destruction afterwards. Awake collects
 * the Graphics and runs either an immediate hide or a delayed intro fade. Reset and ResetReversa
 * replay the fade forwards or backwards. Unlike AnimacionFadeGUI, this class never enables or
 * disables the Graphics and never touches input.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FadeAlphaTweenUI : MonoBehaviour {

    [Range(0, 1)]
    public float fromAlfa = 1;
    [Range(0, 1)]
    public float toTargetAlfa = 0;
    public float tiempoDuracion = 1;
    public float delay = 0;
    public bool ignoreTimeScale = true;

    public bool aplicarDelaySoloAlInicio = true;

    /// <summary>
    /// When false, only a Graphic on this GameObject is faded. If there is none, imagenes stays
    /// null and every fade method does nothing.
    /// </summary>
    public bool aplicarALosChildren;
    /// <summary>
    /// When set, the whole GameObject is destroyed after the first intro fade.
    /// </summary>
    public bool eliminarControlDespDePrimerInicio;
    public bool iniciarDesactivado;

    private Graphic[] imagenes;

    public int grupo;

    void Awake(){

        if (aplicarALosChildren == true){
            imagenes = GetComponentsInChildren<Graphic>();
        }else
        {
            Graphic imagen = GetComponent<Graphic>();
            if (imagen != null)
            {
                imagenes = new Graphic[1];
                imagenes[0] = imagen;
            }
        }
        InitFade();
    }

    private void InitFade(){
        if (imagenes == null) {
            return;
        }

        // Starting disabled snaps alpha to 0 and schedules nothing, so the Graphics stay invisible
        // until Reset or ResetReversa is called.
        if (iniciarDesactivado == true){
            for (int i = 0; i < imagenes.Length; i++){
                imagenes[i].CrossFadeAlpha(0, 0, true);
            }
        }else{
            IniciarFadeInit();
        }
    }

    private void IniciarFadeInit(){
        if (imagenes == null){
            return;
        }

        for (int i = 0; i < imagenes.Length; i++){
            imagenes[i].CrossFadeAlpha(fromAlfa, 0, true);
        }

        // The method is called through Invoke by name, so renaming AplicarFadeInit stops the intro
        // fade.
        Invoke("AplicarFadeInit", delay);
    }

    private void AplicarFadeInit(){
        if (imagenes == null){
            return;
        }
        for (int i = 0; i < imagenes.Length; i++){
            imagenes[i].CrossFadeAlpha(toTargetAlfa, tiempoDuracion, ignoreTimeScale);
        }
        // The delay is cleared before the timers below read GetTiempoDuracionMasDelay. For
        // example, with tiempoDuracion 1 and delay 2, the object is destroyed 1 second after the
        // fade starts, which is 3 seconds after Awake.
        if (aplicarDelaySoloAlInicio == true){
            delay = 0;
        }
        if (eliminarControlDespDePrimerInicio == true){
            Invoke("EliminarControl", GetTiempoDuracionMasDelay());
        }
        // When both alphas are 0 the fade changes nothing visible, and only this component is
        // removed afterwards.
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
            imagenes[i].CrossFadeAlpha(fromAlfa, 0, true);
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
            // The reverse fade snaps to toTargetAlfa and then animates back to fromAlfa.
            imagenes[i].CrossFadeAlpha(toTargetAlfa, 0, true);
        }

        Invoke("AplicarFadeReversa", delay);
    }

    private void AplicarFade()
    {
        if (imagenes == null)
        {
            return;
        }
        for (int i = 0; i < imagenes.Length; i++)
        {
            imagenes[i].CrossFadeAlpha(toTargetAlfa, tiempoDuracion, ignoreTimeScale);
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
            imagenes[i].CrossFadeAlpha(fromAlfa, tiempoDuracion, ignoreTimeScale);
        }
    }

    private void EliminarControl(){
        // This destroys the entire GameObject, not just the component.
        GameObject.Destroy(this.gameObject);
    }

    private void EliminarComponente()
    {
        Destroy(this);
    }

    public void Reset(){
        
        IniciarFade();
    }

    public void ResetReversa()
    {

        IniciarFadeReversa();
    }

    public float GetTiempoDuracionMasDelay()
    {
        return (tiempoDuracion + delay);
    }
}
