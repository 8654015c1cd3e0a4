/*
 * Plays a scale animation on the Button on this GameObject each time it is clicked. The clip is
 * loaded from Resources when the component starts.
 */
using UnityEngine;

public class AnimationButton: MonoBehaviour {

    private Animation animacion;
    private UnityEngine.UI.Button boton;
	void Start () {
        boton = GetComponent<UnityEngine.UI.Button>();
        boton.onClick.AddListener(() => OnClickBoton());
        // An Animation component is added at runtime and the clip is registered under
        // nombreAnimBoton, so Play can find it by that same name.
        animacion = gameObject.AddComponent(typeof(Animation)) as Animation;
        string rutaPath = CadenaMensajes.nombrePathAnimBoton + CadenaMensajes.nombreAnimBoton;
        AnimationClip clip = Resources.Load<AnimationClip>(rutaPath);
        animacion.AddClip(clip, CadenaMensajes.nombreAnimBoton);
        animacion.clip = clip;

	}

    private void OnClickBoton(){
        animacion.Play(CadenaMensajes.nombreAnimBoton);
    }
}
