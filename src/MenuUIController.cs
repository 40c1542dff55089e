/*
 * Handles menu buttons: it toggles the pause, guide and exit-confirm panels, returns to scene 0,
 * quits the application, and switches sound on or off by activating the object that carries the
 * main camera's AudioListener.
 */
using UnityEngine;

public class MenuUIController : MonoBehaviour {

	public AudioSource ButtonAudio;
	public GameObject PauseUI;
	public GameObject MainCamrea;
	public GameObject button;
	public GameObject exitGame;

	/// <summary>
	/// Escape only shows the confirm panel; Yes quits and No hides it again.
	/// </summary>
	void Update(){
		if(Input.GetKeyDown(KeyCode.Escape))
			{
			exitGame.SetActive(true);
		
			}
	}

	public void Yes()
	{			
			Application.Quit();
			
	}

	public void No()
	{
			exitGame.SetActive(false);
			
	} 


	public void OnClickToBack(){
		ButtonAudio.Play();
		Application.LoadLevel(0);
	}

	public void OnClickToSystemSetting(){
		ButtonAudio.Play();
		PauseUI.SetActive(true);
	}

	public void OnClickFromPauseUIToMenu(){
		ButtonAudio.Play();
		PauseUI.SetActive(false);
	}

	public void OnClickToExitGame(){
		Application.Quit();
	} 

	/// <summary>
	/// Turns the listener's object on when the toggle is on, the reverse of OnAudioClose.
	/// </summary>
	public void OnAudioOpen(bool isOn){
		ButtonAudio.Play();
		MainCamrea.GetComponent<AudioListener>().gameObject.SetActive(isOn);
	}

	/// <summary>
	/// Takes the opposite toggle state, so isOn true turns the listener object off.
	/// </summary>
	public void OnAudioClose(bool isOn){
		ButtonAudio.Play();
		MainCamrea.GetComponent<AudioListener>().gameObject.SetActive(!isOn);
	}

	public void OnClickGameGuide(){
		ButtonAudio.Play();
		button.SetActive(true);
	}

	public void OnClickGameGuideOff(){
		ButtonAudio.Play();
		button.SetActive(false);
	}
}
