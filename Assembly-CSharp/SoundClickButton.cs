/*
 * At Start, adds a listener to the sibling Button's onClick so that each click plays the shared
 * ManagerSoundClick tap sound.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class SoundClickButton : Singleton<SoundClickButton> {

	// Use this for initialization
	void Start () {
		Button boton = GetComponent<Button>();
		boton.onClick.AddListener(() => {
			PlaySoundOnClick();
		});
	}
	
	private void PlaySoundOnClick() {
		ManagerSoundClick.PlaySoundOnClick();
	}
}
