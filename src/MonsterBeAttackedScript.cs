/*
 * Applies player hits to a monster. When a trigger tagged "Around" or "Skill1" enters, it spawns a
 * hit effect, rolls for a critical, subtracts the damage from the Monsters component's hp, and
 * shows the damage as a row of digit prefabs. Damage comes from shared Global player stats plus
 * item bonuses, so the numbers depend on values set elsewhere. After each hit the Animator's
 * "BeAttacked" flag is raised, and a coroutine lowers it half a second later.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MonsterBeAttackedScript : MonoBehaviour {
	public GameObject BeAttackedEffiectPre;
	/// <summary>
	/// Digit prefabs indexed by value, so the array needs at least ten entries, one for each digit
	/// 0 to 9.
	/// </summary>
	public GameObject[] hpPre;
	public GameObject criticalPre;
	private float beAttackHP;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
		
	}
    void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "Around":
                Instantiate(BeAttackedEffiectPre, transform.position, Quaternion.identity);
                
                // Random.Range with ints excludes the upper bound, giving 0 to 999, so the sum is
                // a chance out of 1000: a criticalStrike plus addARI of 150 crits 15% of the time.
                if (Random.Range(0, 1000) < (Global.player.criticalStrike + Global.items[3].addARI))
                {
                    // Critical damage is the rolled attack cut to a whole number, then doubled.
                    // For example, attack 45 plus addATK 5 with a roll of 0.95 gives (int)47.5 =
                    // 47, and 47 times 2 = 94.
                    beAttackHP = ((int)((Global.player.attack + Global.items[0].addATK) * (Random.Range(0.9f, 1f)))) * 2;
                    Instantiate(criticalPre, transform.position - new Vector3(1, 0, 0), Quaternion.identity);
                }
                else
                {
                    // Here the cast applies only to the attack sum before the 0.9 to 1.0 roll, so
                    // the result can keep a fraction: 50 × 0.95 = 47.5.
                    beAttackHP = (int)(Global.player.attack + Global.items[0].addATK) * (Random.Range(0.9f, 1f));
                }

                GetComponent<Monsters>().hp -= beAttackHP;

                // The number of digits is chosen by magnitude, and each digit sits 0.4 units right
                // of the one before. Casting to int first drops any fraction, so 47.5 shows as 4
                // then 7.
                if (beAttackHP < 100)
                {
                    Instantiate(hpPre[(int)beAttackHP / 10], transform.position, Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 10], transform.position + new Vector3(0.4f, 0, 0), Quaternion.identity);

                }
                // Four digits: 1234 gives 1234/1000 = 1, 234/100 = 2, 34/10 = 3, then 4.
                if (beAttackHP >= 1000 && beAttackHP < 10000)
                {
                    Instantiate(hpPre[(int)beAttackHP / 1000], transform.position, Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 1000 / 100], transform.position + new Vector3(0.4f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 100 / 10], transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 10], transform.position + new Vector3(1.2f, 0, 0), Quaternion.identity);
                }
                if (beAttackHP < 1000 && beAttackHP >= 100)
                {
                    Instantiate(hpPre[(int)beAttackHP / 100], transform.position, Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 100 / 10], transform.position + new Vector3(0.4f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 10], transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);
                }
                // Values of 10000 or more are shown as four nines instead of their real digits.
                if (beAttackHP >= 10000)
                {
                    Instantiate(hpPre[9], transform.position, Quaternion.identity);
                    Instantiate(hpPre[9], transform.position + new Vector3(0.4f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[9], transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[9], transform.position + new Vector3(1.2f, 0, 0), Quaternion.identity);
                }

                // Also clears "IsRightAttack", the flag MonsterScript raises when the monster
                // attacks to the right.
                GetComponent<Animator>().SetBool("BeAttacked", true);
                GetComponent<Animator>().SetBool("IsRightAttack", false);
                // Each hit starts its own timer, so during rapid hits an earlier coroutine can
                // lower the flag before the latest hit's half second is up.
                StartCoroutine(Return());
                break;


            // Runs the same damage, digit and animation steps as the "Around" case.
            case "Skill1":
                Instantiate(BeAttackedEffiectPre, transform.position, Quaternion.identity);
                
                if (Random.Range(0, 1000) < (Global.player.criticalStrike + Global.items[3].addARI))
                {
                    beAttackHP = ((int)((Global.player.attack + Global.items[0].addATK) * (Random.Range(0.9f, 1f)))) * 2;
                    Instantiate(criticalPre, transform.position - new Vector3(1, 0, 0), Quaternion.identity);
                }
                else
                {
                    beAttackHP = (int)(Global.player.attack + Global.items[0].addATK) * (Random.Range(0.9f, 1f));
                }

                GetComponent<Monsters>().hp -= beAttackHP;

                if (beAttackHP < 100)
                {
                    Instantiate(hpPre[(int)beAttackHP / 10], transform.position, Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 10], transform.position + new Vector3(0.4f, 0, 0), Quaternion.identity);

                }
                if (beAttackHP >= 1000 && beAttackHP < 10000)
                {
                    Instantiate(hpPre[(int)beAttackHP / 1000], transform.position, Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 1000 / 100], transform.position + new Vector3(0.4f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 100 / 10], transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 10], transform.position + new Vector3(1.2f, 0, 0), Quaternion.identity);
                }
                if (beAttackHP < 1000 && beAttackHP >= 100)
                {
                    Instantiate(hpPre[(int)beAttackHP / 100], transform.position, Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 100 / 10], transform.position + new Vector3(0.4f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[(int)beAttackHP % 10], transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);
                }
                if (beAttackHP >= 10000)
                {
                    Instantiate(hpPre[9], transform.position, Quaternion.identity);
                    Instantiate(hpPre[9], transform.position + new Vector3(0.4f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[9], transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);
                    Instantiate(hpPre[9], transform.position + new Vector3(1.2f, 0, 0), Quaternion.identity);
                }

                GetComponent<Animator>().SetBool("BeAttacked", true);
                GetComponent<Animator>().SetBool("IsRightAttack", false);
                StartCoroutine(Return());
                break;
            default:
                break;
        }
    }
    /// <summary>
    /// Waits 0.5 s of scaled time, then clears the flag raised by OnTriggerEnter.
    /// </summary>
    IEnumerator Return()
    {
        yield return new WaitForSeconds(0.5f);
        GetComponent<Animator>().SetBool("BeAttacked", false);
    }
}
