/*
 * One map's order and per-difficulty pass flags; Init clears all three flags.
 */
using UnityEngine;

public class Maps : MonoBehaviour {

	public int order;
	public bool passEasy;
	public bool passNormal;
	public bool passHard;
	

	//初始化数据
	public void Init(){
		passEasy = false;
		passHard = false;
		passNormal = false;
	}
}
