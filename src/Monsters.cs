/*
 * Holds a monster's health, EXP and attack; once health runs out it rewards the player and removes
 * the monster.
 */
using UnityEngine;
// 【怪物脚本】
public class Monsters : MonoBehaviour {

	public float hp;
	public int EXP;
	public int attack;

	public GameObject gold;
	public GameObject EXPPre;
	public GameObject[] EXPPoint;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(hp <= 0){
			// Random.Range with int arguments excludes the upper bound, so gold drops one time in
			// two.
			if(Random.Range(0,2)==1)
				Instantiate(gold,transform.position+(new Vector3(0,2,0)),Quaternion.identity);
			EXPReminder();
			FightGlobel.monstersArray.Remove(this.gameObject);		
			Destroy(this.gameObject);
		}
	}
	// 经验值处理
	private void EXPReminder(){
		FightGlobel.GetEXP += EXP;
		Instantiate(EXPPre,transform.position,Quaternion.identity);
		// EXP is drawn as two digit sprites: EXP 23 shows EXPPoint[2], then EXPPoint[3]. With ten
		// digit sprites, EXP must stay between 0 and 99.
		Instantiate(EXPPoint[EXP/10],transform.position + new Vector3(0.5f,0f,0f),Quaternion.identity);
		Instantiate(EXPPoint[EXP%10],transform.position + new Vector3(0.8f,0f,0f),Quaternion.identity);
	}

}
