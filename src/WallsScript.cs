using UnityEngine;

public class WallsScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            // When the player leaves the trigger, the camera snaps to the player's x and keeps its
            // own y and z.
            Camera.main.transform.position = new Vector3(other.transform.position.x, Camera.main.transform.position.y, Camera.main.transform.position.z);
        }
    }
}
