/*
 * On Awake, loads the save file named by the listPath preference into Global, then shows money and
 * level.
 */
using UnityEngine;

public class DataController : MonoBehaviour {

	private string URL = null;

	public UnityEngine.UI.Text money;
	public UnityEngine.UI.Text level;

	void Awake(){
		URL = PlayerPrefs.GetString("listPath");
		ReadJson.readjson.ReadPlayerDatas(URL);
		
		money.text = Global.money.ToString();
		level.text = "等级 " + Global.player.Level;
	}

}
