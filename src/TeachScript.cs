/*
 * Stops game time at start; the close button hides the tutorial and restarts time.
 */
using UnityEngine;

public class TeachScript : MonoBehaviour {

    public GameObject teach;
	// Use this for initialization
	void Start () {
        Time.timeScale = 0;
	}

    public void OnClickToCloseTeach()
    {
        teach.SetActive(false);

        Time.timeScale = 1;
    }
}
