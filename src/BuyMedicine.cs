/*
 * Sells potions for 100 gold each: with enough money it deducts the price, adds one to the HP
 * potion stack (items[4]) or the MP potion stack (items[5]), refreshes the money label and saves
 * the whole player record; otherwise it plays a refusal sound.
 */
using UnityEngine;

public class BuyMedicine : MonoBehaviour {

	public UnityEngine.UI.Text money;
	public AudioSource MedicineAudio;
	public AudioSource DontMedicine;

	public void OnClickBuyRedMedicine(){
		if(Global.money >= 100){
			MedicineAudio.Play();
			Global.money = Global.money - 100;
			Global.items[4].count += 1;
			money.text = Global.money.ToString();

			WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"),Global.player,Global.maps,Global.money,Global.items);
		}else{
			DontMedicine.Play();
		}

	}

	public void OnClickBuyBlueMedicine(){
		if(Global.money >= 100){
			MedicineAudio.Play();
			Global.money = Global.money - 100;
			Global.items[5].count += 1;
			money.text = Global.money.ToString();
			
			WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"),Global.player,Global.maps,Global.money,Global.items);
		}else{
			DontMedicine.Play();
		}
		
	}

}
