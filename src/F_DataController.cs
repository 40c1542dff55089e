/*
 * Loads the player data from the save path kept in PlayerPrefs under listPath, then resets the
 * time scale and the shared per-fight state before battle.
 */
using System.Collections;
using UnityEngine ;
using LitJson;
using UnityEngine.UI;


public class F_DataController : MonoBehaviour
{

	private string URL ;
    void Awake()
    {
        URL = PlayerPrefs.GetString("listPath");
        ReadJson.readjson.ReadPlayerDatas(URL);
        Time.timeScale = 1;
        FightGlobel.part=0;
        FightGlobel.monstersArray = new System.Collections.ArrayList();
        FightGlobel.GetGold = 0;
        FightGlobel.GetEXP = 0;
    }
}
