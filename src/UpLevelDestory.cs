/*
 * Keeps the object on the player's position every frame and destroys it one second after it
 * starts.
 */
using UnityEngine;
using System.Collections;

public class UpLevelDestory : MonoBehaviour {
    void Start()
    {
        StartCoroutine(DestroySelf());
    }
    IEnumerator DestroySelf()
    {
        yield return new WaitForSeconds(1);
        Destroy(gameObject);
    }
    void Update()
    {
        transform.position = GameObject.FindGameObjectWithTag("Player").transform.position;
    }
	
}
