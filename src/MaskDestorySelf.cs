using UnityEngine;
using System.Collections;

public class MaskDestorySelf : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Removes the mask two seconds after it appears.
		StartCoroutine(DestorySelf());
	}

	private IEnumerator DestorySelf(){
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
}
