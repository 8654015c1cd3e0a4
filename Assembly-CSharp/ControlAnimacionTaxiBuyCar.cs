/*
 * Plays a taxi's entry and exit animations on the buy-car screen. One Animator moves the car and
 * the others spin its wheels. ActivarEntrada and ActivarSalida restart all of them and set
 * estadoAnim, while the private handlers record when a phase ends and stop the wheels.
 * TerminoSalidaAuto then deactivates the object, at once if the exit has already finished,
 * otherwise after 0.5 s. OnEnable restarts the wheels whenever the object is activated again.
 */
using UnityEngine;
using System.Collections.Generic;

public class ControlAnimacionTaxiBuyCar : MonoBehaviour {

	private Animator animTraslacion;
	private static readonly string nombreGirar = CadenaMensajes.nombre_animacion_girar_rueda;
	
	private List<Animator> animaciones = new List<Animator>();
	
	private enum ESTADO_ANIMACION {
		TERMINO_SALIDA, ENTRADA, TERMINO_ENTRADA, SALIDA
	}
	
	private ESTADO_ANIMACION estadoAnim;
	
	// Use this for initialization
	void Awake () {
		Animator[] anim = GetComponentsInChildren<Animator>();
		// Index 0 of the child search is taken as the movement Animator, so every other Animator
		// found is treated as a wheel and starts spinning here.
		animTraslacion = anim[0];
		for(int i = 1; i < anim.Length; i++) {
			anim[i].SetBool(nombreGirar, true);
			animaciones.Add(anim[i]);
		}
		// Because the state starts as ENTRADA, an ActivarEntrada call right after Awake does
		// nothing.
		estadoAnim = ESTADO_ANIMACION.ENTRADA;
	}
	
	private void DejarDeGirarRuedasEntrada() {
		DejarDeGirarRuedas();
	}
	
	private void DejarDeGirarRuedasSalida() {
		DejarDeGirarRuedas();
		estadoAnim = ESTADO_ANIMACION.TERMINO_SALIDA;
	}
	
	public void ActivarEntrada() {
		// Repeated calls while the entry is running are ignored. From TERMINO_ENTRADA, SALIDA or
		// TERMINO_SALIDA the entry is replayed from the start.
		if(estadoAnim == ESTADO_ANIMACION.ENTRADA) {
			return;
		}
		animTraslacion.Play("AnimacionTaxisBuyCar");
		for(int i = 0; i < animaciones.Count; i++) {
			animaciones[i].Play(0);
			animaciones[i].SetBool(nombreGirar, true);
		}
		estadoAnim = ESTADO_ANIMACION.ENTRADA;
	}
	
	private void TerminoEntrada() {
		estadoAnim = ESTADO_ANIMACION.TERMINO_ENTRADA;
	}
	
	public void ActivarSalida() {
		if(estadoAnim == ESTADO_ANIMACION.SALIDA) {
			return;
		}
		animTraslacion.Play("AnimacionTaxisBuyCarSalida");
		for(int i = 0; i < animaciones.Count; i++) {
			animaciones[i].Play(0);
			animaciones[i].SetBool(nombreGirar, true);
		}
		estadoAnim = ESTADO_ANIMACION.SALIDA;
	}
	
	private void TerminoSalidaAuto() {
		// TERMINO_SALIDA is set only by DejarDeGirarRuedasSalida, so the immediate deactivation
		// happens only after the exit's wheels have stopped.
		if(estadoAnim == ESTADO_ANIMACION.TERMINO_SALIDA) {
			SalidaInvoke();
		}
		else {
			Invoke("SalidaInvoke", 0.5f);
		}
	}
	
	void OnEnable() {
		for(int i = 0; i < animaciones.Count; i++) {
			animaciones[i].Play(0);
			animaciones[i].SetBool(nombreGirar, true);
		}
	}
	
	private void DejarDeGirarRuedas() {
		for(int i = 0; i < animaciones.Count; i++) {
			animaciones[i].SetBool(nombreGirar, false);
		}
	}
	
	private void SalidaInvoke() {
		gameObject.SetActive(false);
	}
}
