/*
 * Plain data for the player's stats, all stored as floats. attribute counts unspent points, and
 * Init sets level 1 defaults with 5 points. Each base stat pairs with a derived stat that spending
 * attribute points raises.
 */
using UnityEngine;

public class SwordPlayer {

	//初始属性
	//共用属性 -- (力量,体力,智力,魔力,敏捷)
	public float attribute;
	public float strength;
	
	//物理攻击属性
	public float attack;

	//体力
	public float physicalEffort;
	public float blood;


	//魔法攻击属性
	public float wit;
	public float magicAttack;

	//魔力
	public float magicPower;
	public float magicPoint;

	public float agile;

	public float criticalStrike;

	public float EXP;

	public float Level;


	//初始化玩家属性数据
	public void Init(){
		//共用属性 -- (力量,体力,智力,魔力,敏捷)
		attribute = 5;
		strength = 5;

		//物理攻击属性
		attack = 50;
		
		//体力
		physicalEffort = 10;
		blood = 350;
		
		
		//魔法攻击属性
		wit = 10;
		magicAttack = 10;
		
		//魔力
		magicPower = 10;
		magicPoint = 100;
		
		agile = 10;
		
		criticalStrike = 15;
		
		EXP = 0;
		Level = 1;
	}
}
