/*
 * Shows equipment bonuses, enchant levels, potion counts and upgrade prices from Global.items, and
 * lets the player pay to enchant the four equipment slots (items 0 to 3). Each upgrade deducts the
 * price, raises the enchant level and one or two bonuses, redraws all labels through
 * OnClickKnapsackReset and saves the whole player record. The price shown and the price charged
 * use the same formula, so they stay in step.
 */
using UnityEngine;

public class KnapsackReset : MonoBehaviour {
	
	public UnityEngine.UI.Text weapon;
	public UnityEngine.UI.Text clothing;
	public UnityEngine.UI.Text belt;
	public UnityEngine.UI.Text shoe;
	public UnityEngine.UI.Text weaponIntensifyGrade;
	public UnityEngine.UI.Text clothingIntensifyGrade;
	public UnityEngine.UI.Text beltIntensifyGrade;
	public UnityEngine.UI.Text shoeIntensifyGrade;
	public UnityEngine.UI.Text hpCount;
	public UnityEngine.UI.Text mpCount;
	public UnityEngine.UI.Text money;
	public UnityEngine.UI.Text weaponMoney;
	public UnityEngine.UI.Text clothingMoney;
	public UnityEngine.UI.Text beltMoney;
	public UnityEngine.UI.Text shoeMoney;

	public AudioSource equipmentMoneyAudio;
   
	public void OnClickKnapsackReset(){
		weapon.text = "攻击力 " + Global.items[0].addATK + " 魔攻 " + Global.items[0].addMAT;
		clothing.text = "魔法值 " + Global.items[1].addMP;
		belt.text = "血上限 " + Global.items[2].addHP;
		shoe.text = "暴击值 " + Global.items[3].addARI;
		weaponIntensifyGrade.text = "强化 + " + Global.items[0].enchantLVL; 
		clothingIntensifyGrade.text = "强化 + " + Global.items[1].enchantLVL;
		beltIntensifyGrade.text = "强化 + " + Global.items[2].enchantLVL;
		shoeIntensifyGrade.text = "强化 + " + Global.items[3].enchantLVL;
		hpCount.text = "X " + Global.items[4].count;
		mpCount.text = "X " + Global.items[5].count;
		// Price is enchantLVL * 50 + 100: level 0 costs 100, level 2 costs 200.
		weaponMoney.text = "强化 " + (Global.items[0].enchantLVL * 50 + 100);
		clothingMoney.text = "强化 " + (Global.items[1].enchantLVL * 50 + 100);
		beltMoney.text = "强化 " + (Global.items[2].enchantLVL * 50 + 100);
		shoeMoney.text = "强化 " + (Global.items[3].enchantLVL * 50 + 100);


	}

	/// <summary>
	/// The price is taken before enchantLVL is raised, so the player pays the current level's
	/// price; at level 1 with 300 gold, 150 is charged and the next price shown is 200. With too
	/// little money nothing happens, not even a sound. The weapon gains 10 attack and 2 magic
	/// attack per level.
	/// </summary>
	public void OnClickWeaponIntensify(){
		if(Global.money >= Global.items[0].enchantLVL * 50 + 100){
			equipmentMoneyAudio.Play();
			Global.money = Global.money - (Global.items[0].enchantLVL * 50 + 100);
			Global.items[0].enchantLVL += 1;
			Global.items[0].addATK += 10;
			Global.items[0].addMAT += 2;
			OnClickKnapsackReset();
			money.text = Global.money.ToString();
			
			WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"),Global.player,Global.maps,Global.money,Global.items);
		}
	}

	/// <summary>
	/// Clothing gains 10 MP per level.
	/// </summary>
	public void OnClickClothingIntensify(){
		if(Global.money >= Global.items[1].enchantLVL * 50 + 100){
			equipmentMoneyAudio.Play();
			Global.money = Global.money - (Global.items[1].enchantLVL * 50 + 100);
			Global.items[1].enchantLVL += 1;
			Global.items[1].addMP += 10;
			OnClickKnapsackReset();
			money.text = Global.money.ToString();
			
			WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"),Global.player,Global.maps,Global.money,Global.items);
		}
	} 

	/// <summary>
	/// The belt gains 10 HP per level.
	/// </summary>
	public void OnClickBeltIntensify(){
		if(Global.money >= Global.items[2].enchantLVL * 50 + 100){
			equipmentMoneyAudio.Play();
			Global.money = Global.money - (Global.items[2].enchantLVL * 50 + 100);
			Global.items[2].enchantLVL += 1;
			Global.items[2].addHP += 10;
			OnClickKnapsackReset();
			money.text = Global.money.ToString();
			
			WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"),Global.player,Global.maps,Global.money,Global.items);
		}
    }

	/// <summary>
	/// Shoes gain 2 critical value per level; addARI is a float, unlike the other bonuses.
	/// </summary>
	public void OnClickShoeIntensify(){
		if(Global.money >= Global.items[3].enchantLVL * 50 + 100){
			equipmentMoneyAudio.Play();
			Global.money = Global.money - (Global.items[3].enchantLVL * 50 + 100);
			Global.items[3].enchantLVL += 1;
			Global.items[3].addARI += 2;
			OnClickKnapsackReset();
			money.text = Global.money.ToString();
			
			WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"),Global.player,Global.maps,Global.money,Global.items);
		}
	}

}
