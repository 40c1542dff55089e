/*
 * Removes its own game object 0.2 seconds after it starts, through a coroutine that waits and then
 * calls Destroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeAttractEffectDsetory : MonoBehaviour {
	// Use this for initialization
	void Start () {
        StartCoroutine(EffectDestroy());
	}
    IEnumerator EffectDestroy()
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(this.gameObject);
    }
}
