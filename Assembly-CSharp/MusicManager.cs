using UnityEngine;

/// <summary>
/// The scene's music (the AudioSource on this object) and the global volume.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MusicManager : MonoBehaviour {

	private float volumenObjetivo;
	private float velocidadFade;

	public void CambiarVolumenGlobal(float volumen) {
		AudioListener.volume = volumen;
	}

	public void GuardarVolumen() {
		PlayerPrefs.SetFloat(CadenaMensajes.clave_volumen, AudioListener.volume);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Plays the music from volume 0 up to 1 over segundos.
	/// </summary>
	public void PlayMusicaConFadeInGlobal(float segundos, bool loop) {
		audio.loop = loop;
		audio.volume = 0;
		audio.Play();
		IniciarFade(1, segundos);
	}

	/// <summary>
	/// Lowers the music to 0 over segundos, then stops it.
	/// </summary>
	public void PlayMusicaConFadeOutGlobal(float segundos, bool loop) {
		audio.loop = loop;
		IniciarFade(0, segundos);
	}

	private void IniciarFade(float objetivo, float segundos) {
		volumenObjetivo = objetivo;
		velocidadFade = segundos > 0 ? 1f / segundos : float.MaxValue;
	}

	void Update() {
		audio.volume = Mathf.MoveTowards(audio.volume, volumenObjetivo, velocidadFade * Time.deltaTime);
		if(volumenObjetivo == 0 && audio.volume == 0 && audio.isPlaying) {
			audio.Stop();
		}
	}
}
