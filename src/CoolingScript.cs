/*
 * Animates a cooldown overlay by draining the image fill from 1 to 0 over the cooldown length read
 * from the SkillController object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoolingScript : MonoBehaviour {
    private SkillController sc;
    private Image image;
    private float coolingTime;
    private bool cooling;
	// Use this for initialization
	void Awake () {
        sc = GameObject.Find("SkillController").GetComponent<SkillController>();
        image = GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {
		// A cooldown starts only when the controller reports more than 1 second and none is
		// running. Example: with the controller at 5, after 2 seconds the fill is 3/5 = 0.6.
		if(!cooling && sc.coolingTime > 1f){
            image.fillAmount = 1f;
            coolingTime = sc.coolingTime;
            cooling = true;
        }
        if (coolingTime > 0f)
        {
            coolingTime -= Time.deltaTime;
            image.fillAmount = coolingTime * (1f / sc.coolingTime);
            if (coolingTime <= 0)
            {
                coolingTime = 0;
                image.fillAmount = 0;
                cooling = false;
            }
        }
	}

 }
