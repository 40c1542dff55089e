/*
 * Runs the title screen's continue flow. Continue reveals the character choice. Choosing the first
 * character creates a default save file if none exists, records its path and the next scene in
 * PlayerPrefs, and after a short delay loads the asyncloading scene. playerDataPath is set in
 * ClickToSelectPlayerOne before InitData and LoadMainMenu use it, so both depend on that method
 * running first.
 */
using UnityEngine;
using System.Collections;

public class S_UIControllers : MonoBehaviour {

	public UnityEngine.UI.Button continueButton;
	public AudioSource buttonAudio;
	public GameObject playShowBg;
	public GameObject playOneShow;

	public AudioSource swordSound;

	private string playerDataPath = null;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {

	}
	//点击继续游戏
	public void ClickContinueButton(){
		buttonAudio.Play();
		playShowBg.SetActive(true);
		// Disabling the button keeps it from being pressed again while the choice is shown.
		continueButton.interactable = false;
	}

	public void ClickToSelectPlayerOne(){
		playerDataPath = Application.persistentDataPath + "/PlayerData1.txt";
		if(WriteJson.writejson.IsHaveData(playerDataPath) == false){
			InitData();
		}
		swordSound.Play();
		playOneShow.SetActive(true);
		playShowBg.SetActive(false);
		StartCoroutine(LoadMainMenu());
	}

	private IEnumerator LoadMainMenu(){
		// The 0.8 s wait lets the sword sound and playOneShow run before the scene changes.
		yield return new WaitForSeconds(0.8f);

		if(PlayerPrefs.GetString("listPath") != null){
			PlayerPrefs.DeleteKey("listPath");
		}

		PlayerPrefs.SetString("listPath",playerDataPath);

		if(PlayerPrefs.HasKey("LoadSence") == true){
			PlayerPrefs.DeleteKey("LoadSence");
		}
		// Overwrites any fight scene name left under LoadSence by the adventure screen.
		PlayerPrefs.SetString("LoadSence","GameScene");

		Application.LoadLevel("asyncloading");
	}

	/// <summary>
	/// Builds a fresh save: level 1 player defaults, 500 gold, five maps all locked except easy on
	/// map 0, and six items. Their order (weapon, clothing, belt, shoes, HP potion, MP potion) is
	/// the index layout the shop, knapsack and attribute screens rely on.
	/// </summary>
	private void InitData(){
		//创建角色与物品
		SwordPlayer player = new SwordPlayer();
		Maps[] maps = new Maps[5];
		Items[] items = new Items[6];
		int money = 500;

		//初始化各种属性
		player.Init();

		for (int i = 0; i < maps.Length; i++) {
			Maps tmpMap = new Maps();
			tmpMap.order = i;
			tmpMap.Init();
			maps[i] = tmpMap;
		}

		//初步解锁地图
		maps[0].passEasy = true;
  
		Items weapon = new Items();
		Items clothing = new Items();
		Items belt = new Items();
		Items shoes = new Items();
		Items hpDrug = new Items();
		Items mpDrug = new Items();

		weapon.type = ItemsTypes.Weapon;
		weapon.count = 0;
		weapon.addATK = 50;
		weapon.addMAT = 10;
		weapon.addHP = 0;
		weapon.addMP = 0;
		weapon.addARI = 0.3f;
		weapon.enchantLVL = 0;

		clothing.type = ItemsTypes.Clothing;
		clothing.count = 0;
		clothing.addATK = 0;
		clothing.addMAT = 10;
		clothing.addHP = 0;
		clothing.addMP = 100;
		clothing.addARI = 0f;
		clothing.enchantLVL = 0;

		belt.type = ItemsTypes.Belt;
		belt.count = 0;
		belt.addATK = 0;
		belt.addMAT = 5;
		belt.addHP = 100;
		belt.addMP = 10;
		belt.addARI = 0f;
		belt.enchantLVL = 0;

		shoes.type = ItemsTypes.Shoes;
		shoes.count = 0;
		shoes.addATK = 0;
		shoes.addMAT = 3;
		shoes.addHP = 50;
		shoes.addMP = 0;
		shoes.addARI = 2f;
		shoes.enchantLVL = 0;

		hpDrug.type = ItemsTypes.HPDrug;
		hpDrug.count = 0;
		hpDrug.addATK = 0;
		hpDrug.addMAT = 0;
		hpDrug.addHP = 0;
		hpDrug.addMP = 0;
		hpDrug.addARI = 0f;
		hpDrug.enchantLVL = 0;

		mpDrug.type = ItemsTypes.MPDrug;
		mpDrug.count = 0;
		mpDrug.addATK = 0;
		mpDrug.addMAT = 0;
		mpDrug.addHP = 0;
		mpDrug.addMP = 0;
		mpDrug.addARI = 0f;
		mpDrug.enchantLVL = 0;

		items[0] = weapon;
		items[1] = clothing;
		items[2] = belt;
		items[3] = shoes;
		items[4] = hpDrug;
		items[5] = mpDrug;

		WriteJson.writejson.CreatePlayerData(playerDataPath,player,maps,money,items);
	}

}
