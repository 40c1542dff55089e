/*
 * A toggle shows or hides the scene object and plays a click sound.
 */
using UnityEngine;

public class OnOffScene : MonoBehaviour {

	public GameObject scene;
	public AudioSource ButtonAudio;


	public void OnChangeValue(bool isOn){
		ButtonAudio.Play();
		scene.SetActive(isOn);
	}

}
