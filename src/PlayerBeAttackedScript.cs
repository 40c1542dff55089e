/*
 * Subtracts a monster's attack from the shared current HP when a "MonsterAttack" trigger touches
 * the player; at zero or below it sets the death flag and holds HP at zero.
 */
using UnityEngine;

public class PlayerBeAttackedScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "MonsterAttack":
                FightGlobel.Nowhp -= other.GetComponentInParent<Monsters>().attack;
                if (FightGlobel.Nowhp <= 0)
                {
                    GetComponentInParent<Animator>().SetBool("isDied", true);
                    FightGlobel.Nowhp = 0;
                }
                break;
            default:
                break;
        }
    }
}
