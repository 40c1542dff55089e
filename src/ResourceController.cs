/*
 * Starts background music at volume 0.1 after 2.48 seconds, unless it is already playing by then.
 */
using UnityEngine;
using System.Collections;

public class ResourceController : MonoBehaviour {

	public AudioSource backGM;
	// Use this for initialization
	void Start () {
		
		StartCoroutine(PlayBGM());
		//解决动画视频播放时，背景音乐会有杂音
	}

	private IEnumerator PlayBGM(){
		yield return new WaitForSeconds(2.48f);
		if(!backGM.isPlaying){
			backGM.volume = 0.1f;
			backGM.Play();
		}
		
	}
	
	
}
