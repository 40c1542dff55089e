/*
 * Loads a saved game from a JSON file into the static Global state: money, a SwordPlayer with
 * thirteen stats, a Maps array and an Items array. Awake stores this component in the static
 * readjson field and restores Global.listPath from PlayerPrefs, so ReadPlayerDatas is reached
 * through that field once Awake has run. Every JSON value is read as a string and then parsed,
 * matching the all-string layout WriteJson produces.
 */
using UnityEngine;
using UnityEngine.UI;

//新玩家拥有武器，防具，饰品，鞋子，药剂（血药，魔药）各一份，药剂有10剂
//personal是玩家，maps是各个副本情况，money是金币
public class ReadJson : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it holds whichever ReadJson woke last and is null until then.
    /// </summary>
    public static ReadJson readjson;
    // Use this for initialization
    void Awake()
    {
        readjson = this;

        Global.listPath = PlayerPrefs.GetString("listPath");
    }
    //读取人物情况：
    public void ReadPlayerDatas( string listPath)
    {
        System.IO.StreamReader sr = System.IO.File.OpenText(listPath);
        string jsonstr = sr.ReadToEnd();
        sr.Close();
        // ToObject turns the text into a JsonData tree indexed by key for objects and by position
        // for arrays; a missing file already throws at OpenText.
        LitJson.JsonData playerData = LitJson.JsonMapper.ToObject(jsonstr);

        // Values are stored as strings, hence the (string) cast before each Parse; for example
        // "150" becomes 150. float.Parse here and ToString in WriteJson both follow the current
        // culture.
        Global.money = int.Parse((string)playerData["Money"]);

        Global.player = new SwordPlayer();     //LitJson.JsonData是数组时，用Count来求数组长度，用Key来遍历，用的时候用jsonDate[Key]
        Global.player.attribute = float.Parse((string)playerData["SwordPlayer"]["attribute"]);
        Global.player.strength = float.Parse((string)playerData["SwordPlayer"]["strength"]);
        Global.player.attack = float.Parse((string)playerData["SwordPlayer"]["attack"]);
        Global.player.physicalEffort = float.Parse((string)playerData["SwordPlayer"]["physicalEffort"]);
        Global.player.blood = float.Parse((string)playerData["SwordPlayer"]["blood"]);
        Global.player.wit = float.Parse((string)playerData["SwordPlayer"]["wit"]);
        Global.player.magicAttack = float.Parse((string)playerData["SwordPlayer"]["magicAttack"]);
        Global.player.magicPower = float.Parse((string)playerData["SwordPlayer"]["magicPower"]);
        Global.player.magicPoint = float.Parse((string)playerData["SwordPlayer"]["magicPoint"]);
        Global.player.agile = float.Parse((string)playerData["SwordPlayer"]["agile"]);
        Global.player.criticalStrike = float.Parse((string)playerData["SwordPlayer"]["criticalStrike"]);
        Global.player.EXP = float.Parse((string)playerData["SwordPlayer"]["EXP"]);
        Global.player.Level = float.Parse((string)playerData["SwordPlayer"]["Level"]);

        // Fixed capacity of five map slots and six item slots; index i fills them in file order,
        // so slots the file does not reach stay null, and a longer array in the file would throw
        // at the assignment.
        Global.maps = new Maps[5];
        LitJson.JsonData mapsList = playerData["Maps"];
        for (int i = 0; i < mapsList.Count; i++)
        {
            LitJson.JsonData json = mapsList[i];
            Maps map = new Maps();
            map.order = int.Parse((string)json["order"]);
            map.passEasy = bool.Parse((string)json["passEasy"]);
            map.passNormal = bool.Parse((string)json["passNormal"]);
            map.passHard = bool.Parse((string)json["passHard"]);

            Global.maps[i] = map;
        }

        Global.items = new Items[6];
        LitJson.JsonData itemsList = playerData["Items"];
        for (int i = 0; i < itemsList.Count; i++)
        {
            LitJson.JsonData json = itemsList[i];
            Items item = new Items();
            // Enum.Parse maps a stored member name such as "HPDrug" back to its ItemsTypes value.
            item.type = (ItemsTypes)System.Enum.Parse(typeof(ItemsTypes), (string)json["type"]);
            item.count = int.Parse((string)json["count"]);
            item.addATK = int.Parse((string)json["addATK"]);
            item.addMAT = int.Parse((string)json["addMAT"]);
            item.addHP = int.Parse((string)json["addHP"]);
            item.addMP = int.Parse((string)json["addMP"]);
            item.addARI = float.Parse((string)json["addARI"]);
            item.enchantLVL = int.Parse((string)json["enchantLVL"]);

            Global.items[i] = item;
        }
    }
}
