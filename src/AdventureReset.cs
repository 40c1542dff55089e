/*
 * Drives the adventure screen. It mirrors pass flags from Global.maps onto the scene's map
 * toggles, records the chosen map and difficulty in Global.whichMap and Global.difficult, and on
 * start builds a fight scene name and loads the asyncloading scene. A true pass flag is what makes
 * a map or a difficulty selectable, so every handler here needs Global.maps to be loaded first.
 * Picking a map clears the difficulty to -1, so a difficulty must be picked again after each map
 * change.
 */
using UnityEngine;

public class AdventureReset : MonoBehaviour 
{   

	/// <summary>
	/// Scene map entries, matched to Global.maps by index; Global.maps needs at least this many
	/// entries.
	/// </summary>
	public Maps[] maps;

	public UnityEngine.UI.Toggle easy;
	public UnityEngine.UI.Toggle normal;
	public UnityEngine.UI.Toggle hard; 

	public AudioSource guanka;

	/// <summary>
	/// Copies all three pass flags into each scene map first, then makes a map's toggle
	/// interactable only when its passEasy is true; a new save sets this for map 0 alone.
	/// </summary>
	public void OnClickResetAdventure(){
		for (int i = 0; i < maps.Length; i++) {
			guanka.Play();
			maps[i].passEasy = Global.maps[i].passEasy;
			maps[i].passNormal = Global.maps[i].passNormal;
			maps[i].passHard = Global.maps[i].passHard;

		}
		for (int i = 0; i < maps.Length; i++) {			
			if(Global.maps[i].passEasy == true){
				guanka.Play();
				maps[i].gameObject.GetComponent<UnityEngine.UI.Toggle>().interactable = true;
			}else{
				maps[i].gameObject.GetComponent<UnityEngine.UI.Toggle>().interactable = false;

			}           
		}

	}

	/// <summary>
	/// The five OnClickMap handlers differ only in the index they use (0 to 4); each difficulty
	/// toggle becomes interactable exactly when that map's matching pass flag is set.
	/// </summary>
	public void OnClickMapOne(){
		Global.whichMap = 0;
		Global.difficult = -1;

		if(Global.maps[0].passEasy == true){
			guanka.Play();
			easy.interactable = true;
		}else{
			easy.interactable = false;
		}

		if(Global.maps[0].passNormal == true){
			guanka.Play();
			normal.interactable = true;
		}else{
			normal.interactable = false;
		}

		if(Global.maps[0].passHard == true){
			guanka.Play();
			hard.interactable = true;
		}else{
			hard.interactable = false;
		}

	}

	public void OnClickMapTwo(){
		Global.whichMap = 1;
		Global.difficult = -1;

		if(Global.maps[1].passEasy == true){
			guanka.Play();
			easy.interactable = true;
		}else{
			easy.interactable = false;
		}

		if(Global.maps[1].passNormal == true){
			guanka.Play();
			normal.interactable = true;
		}else{
			normal.interactable = false;
		}
		
		if(Global.maps[1].passHard == true){
			guanka.Play();
			hard.interactable = true;
		}else{
			hard.interactable = false;
		}


	}

	public void OnClickMapThree(){
		Global.whichMap = 2;
		Global.difficult = -1;

		if(Global.maps[2].passEasy == true){
			guanka.Play();
			easy.interactable = true;
		}else{
			easy.interactable = false;
		}
		
		if(Global.maps[2].passNormal == true){
			guanka.Play();
			normal.interactable = true;
		}else{
			normal.interactable = false;
		}
		
		if(Global.maps[2].passHard == true){
			guanka.Play();
			hard.interactable = true;
		}else{
			hard.interactable = false;
		}

	}

	public void OnClickMapFour(){
		Global.whichMap = 3;
		Global.difficult = -1;

		if(Global.maps[3].passEasy == true){
			guanka.Play();
			easy.interactable = true;
		}else{
			easy.interactable = false;
		}
		
		if(Global.maps[3].passNormal == true){
			guanka.Play();
			normal.interactable = true;
		}else{
			normal.interactable = false;
		}
		
		if(Global.maps[3].passHard == true){
			guanka.Play();
			hard.interactable = true;
		}else{
			hard.interactable = false;
		}

	}

	public void OnClickMapFive(){
		Global.whichMap = 4;
		Global.difficult = -1;

		if(Global.maps[4].passEasy == true){
			guanka.Play();
			easy.interactable = true;
		}else{
			easy.interactable = false;
		}
		
		if(Global.maps[4].passNormal == true){
			guanka.Play();
			normal.interactable = true;
		}else{
			normal.interactable = false;
		}
		
		if(Global.maps[4].passHard == true){
			guanka.Play();
			hard.interactable = true;
		}else{
			hard.interactable = false;
		}

	}

	/// <summary>
	/// Difficulty codes are 0, 1 and 2 for easy, normal and hard; -1 means none picked.
	/// </summary>
	public void OnClickEasy(){
		Global.difficult = 0;
	}

	public void OnClickNormal(){
		Global.difficult = 1;
	}

	public void OnClickHard(){
		Global.difficult = 2;
	}

	/// <summary>
	/// Does nothing until both a map and a difficulty are chosen. For example, map 2 on hard
	/// (difficult 2) gives the scene name Fighting2_2, which is stored under LoadSence before
	/// asyncloading is loaded.
	/// </summary>
	public void OnClickStart(){
		if(Global.whichMap != -1 && Global.difficult != -1){
			guanka.Play();
			string loadScene = "Fighting" + Global.whichMap + "_" + Global.difficult;

			if(PlayerPrefs.HasKey("LoadSence") == true){
				PlayerPrefs.DeleteKey("LoadSence");
			}

			PlayerPrefs.SetString("LoadSence",loadScene);
			Application.LoadLevel ("asyncloading");
		}
	}

}
