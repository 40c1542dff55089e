using UnityEngine;

public class FinalSkillEnemyScript : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// Enemy-side effect of the final skill lasts 2.5 seconds.
		Destroy(gameObject,2.5f);
	}
	
}
