/*
 * Removes its game object two seconds after Start by waiting in a coroutine.
 */
using UnityEngine;
using System.Collections;

public class MaskDestorySelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(DestroySelf());
	}

	private IEnumerator DestroySelf(){
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
}
