using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BeAttractEffectDsetory : MonoBehaviour {
	// Use this for initialization
	void Start () {
        StartCoroutine(EffectDestory());
	}
    /// <summary>
    /// Destroys the effect 0.2 seconds after it starts.
    /// </summary>
    IEnumerator EffectDestory()
    {
        yield return new WaitForSeconds(0.2f);
        Destroy(this.gameObject);
    }
}
