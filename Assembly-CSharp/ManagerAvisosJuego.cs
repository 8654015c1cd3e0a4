/*
 * Shows a temporary on-screen notice. Each message fades in through FadeAlphaTweenUI, stays for
 * tiempoEnPantalla seconds, and then fades out. ETAPA_AVISO tracks whether a notice is showing, so
 * a new message can restart the timer and the fade-out runs only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerAvisosJuego : MonoBehaviour {
    public float tiempoDuracion = 0.5f;
    public float tiempoEnPantalla = 5f;
    private enum ETAPA_AVISO
    {
        ANIM_IN = 0,
        ANIM_OUT = 1,
        NADA = 2
    }
    private ETAPA_AVISO etapa;
    private Image imagen;
    private Text texto;
    private FadeAlphaTweenUI fade;

	void Start () {
        this.etapa = ETAPA_AVISO.NADA;
        imagen = GetComponent<Image>();
        texto = GetComponentInChildren<Text>();
        // The image and text are hidden almost instantly at start, so nothing shows until the
        // first message.
        imagen.CrossFadeAlpha(0, 0.01f, false);
        texto.CrossFadeAlpha(0, 0.01f, false);
        fade = GetComponent<FadeAlphaTweenUI>();
	}

    public void PlayAnimation(string textoAMostrar) {
        // Both branches show the text and restart the fade. If a notice is already showing, its
        // pending hide is cancelled first, so the timer starts again; for example, a message at 0
        // s and another at 3 s with tiempoEnPantalla 5 hide at 8 s.
        if (this.etapa != ETAPA_AVISO.ANIM_IN) {
            this.etapa = ETAPA_AVISO.ANIM_IN;
            this.texto.text = textoAMostrar;
            fade.Reset();
            Invoke("PlayAnimationOut", tiempoEnPantalla);
            
        }else{
            CancelInvoke("PlayAnimationOut");
            this.etapa = ETAPA_AVISO.ANIM_IN;
            this.texto.text = textoAMostrar;
            fade.Reset();
            Invoke("PlayAnimationOut", tiempoEnPantalla);
        }
    }

    private void PlayAnimationOut() {
        // The state check keeps the fade-out from running twice in a row.
        if (this.etapa != ETAPA_AVISO.ANIM_OUT) {
            this.etapa = ETAPA_AVISO.ANIM_OUT;
            fade.ResetReversa();
        }
    }
}
