/*
 * Floating popup that rises 0.01 units each frame and destroys itself after half a second.
 */
using UnityEngine;
using System.Collections;

public class PointReminder : MonoBehaviour {

	void Start () {
		StartCoroutine(DestroySelf());
	}

	private IEnumerator DestroySelf(){
		yield return new WaitForSeconds(0.5f);
		Destroy(gameObject);
	}

	void Update(){
		transform.Translate(0,0.01f,0);
	}
}
