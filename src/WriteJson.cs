/*
 * Serializes the same state ReadJson loads back: money, the SwordPlayer stats, the map clear flags
 * and the items, all as string values under the keys the reader looks up. The JSON is built in a
 * StringBuilder through a LitJson JsonWriter and only then written to disk in one WriteLine.
 * CreatePlayerData writes only when no file exists, while ReWritePlayerDatas always replaces it,
 * and IsHaveData lets callers pick between the two. The file also declares the Direct, PlayType
 * and ItemsTypes enums.
 */
using UnityEngine;

//新玩家拥有武器，防具，饰品，鞋子，药剂（血药，魔药）各一份，药剂有10剂
//personal是玩家，maps是各个副本情况，money是金币
public class WriteJson : MonoBehaviour
{
    /// <summary>
    /// Same pattern as ReadJson.readjson: assigned in Awake, so it is null until this component has
    /// woken.
    /// </summary>
    public static WriteJson writejson;
    // Use this for initialization
    void Awake()
    {
        writejson = this;
    }

    //判断是否存在存档
    public bool IsHaveData( string listPath)
    {
        // Only checks that a file exists at the path; an empty or malformed file still returns
        // true and would then fail inside ReadPlayerDatas.
        if (System.IO.File.Exists(listPath))
        {
            return true;
        }
        return false;
    }
    //每场战斗后重写
    public void ReWritePlayerDatas( string listPath, SwordPlayer player, Maps[] maps, int money, Items[] items)
    {
        // FileInfo only holds the path and works whether or not the file exists yet, so it can be
        // built before the delete below and still create the file afterwards.
        System.IO.FileInfo file = new System.IO.FileInfo(listPath); //创建一个指向我们制定的路径的file类

        //每次存储场景的时候删除旧文件重新生成新的
        if (System.IO.File.Exists(listPath))
        {
            System.IO.File.Delete(listPath);
        }

        //★创建json文件★
        System.IO.StreamWriter sw = file.CreateText();      //使用系统的IO功能创建文件

        System.Text.StringBuilder j_sb = new System.Text.StringBuilder();       //create a stringbuilder json text
        // The writer emits JSON only into j_sb; nothing reaches the file until sw.WriteLine at the
        // end, so an exception partway through leaves the newly created file empty.
        LitJson.JsonWriter writer = new LitJson.JsonWriter(j_sb);  //create a  jsonwriter text ,which is (text)writer

        //★写入json数据★
        writer.WriteObjectStart();      //write  {

        // Every value, numeric or boolean, is written as a string via ToString; for example money
        // 150 becomes "150" and a true passEasy becomes "True". ReadPlayerDatas relies on this and
        // casts each value to string before parsing it.
        writer.WritePropertyName("Money");  //property
        writer.Write(money.ToString());

        // Property names here must match the keys ReadPlayerDatas indexes exactly, since the
        // reader looks each one up by name; their order inside the object does not matter to it.
        writer.WritePropertyName("SwordPlayer");    //property--Object
        writer.WriteObjectStart();
        writer.WritePropertyName("attribute");  //value
        writer.Write(player.attribute.ToString());
        writer.WritePropertyName("strength");  //value
        writer.Write(player.strength.ToString());
        writer.WritePropertyName("attack");  //value
        writer.Write(player.attack.ToString());
        writer.WritePropertyName("physicalEffort");  //value
        writer.Write(player.physicalEffort.ToString());
        writer.WritePropertyName("blood");  //value
        writer.Write(player.blood.ToString());
        writer.WritePropertyName("wit");  //value
        writer.Write(player.wit.ToString());
        writer.WritePropertyName("magicAttack");  //value
        writer.Write(player.magicAttack.ToString());
        writer.WritePropertyName("magicPower");  //value
        writer.Write(player.magicPower.ToString());
        writer.WritePropertyName("magicPoint");  //value
        writer.Write(player.magicPoint.ToString());
        writer.WritePropertyName("agile");  //value
        writer.Write(player.agile.ToString());
        writer.WritePropertyName("criticalStrike");  //value
        writer.Write(player.criticalStrike.ToString());
        writer.WritePropertyName("EXP");  //value
        writer.Write(player.EXP.ToString());
        writer.WritePropertyName("Level");  //value
        writer.Write(player.Level.ToString());
        writer.WriteObjectEnd();

        // One object per array slot in index order; ReadPlayerDatas refills Global.maps by the
        // same position, so slot i is still slot i after a save and reload.
        writer.WritePropertyName("Maps");  //property--Array
        writer.WriteArrayStart();
        for (int i = 0; i < maps.Length; i++)
        {
            writer.WriteObjectStart();
            writer.WritePropertyName("order");  //value
            writer.Write(maps[i].order.ToString());
            writer.WritePropertyName("passEasy");  //value
            writer.Write(maps[i].passEasy.ToString());
            writer.WritePropertyName("passNormal");  //value
            writer.Write(maps[i].passNormal.ToString());
            writer.WritePropertyName("passHard");  //value
            writer.Write(maps[i].passHard.ToString());
            writer.WriteObjectEnd();
        }
        writer.WriteArrayEnd();

        writer.WritePropertyName("Items");  //property-Array
        writer.WriteArrayStart();
        // items.Length objects are written here, while the reader allocates only six slots for
        // them.
        for (int i = 0; i < items.Length; i++)
        {
            writer.WriteObjectStart();
            writer.WritePropertyName("type");  //value
            // The type is stored by member name, such as "Shoes", not by its number, which is what
            // Enum.Parse in the reader expects.
            writer.Write(items[i].type.ToString());
            writer.WritePropertyName("count");  //value
            writer.Write(items[i].count.ToString());
            writer.WritePropertyName("addATK");  //value
            writer.Write(items[i].addATK.ToString());
            writer.WritePropertyName("addMAT");  //value
            writer.Write(items[i].addMAT.ToString());
            writer.WritePropertyName("addHP");  //value
            writer.Write(items[i].addHP.ToString());
            writer.WritePropertyName("addMP");  //value
            writer.Write(items[i].addMP.ToString());
            writer.WritePropertyName("addARI");  //value
            // addARI is a float, unlike the int bonuses around it, and is read back with
            // float.Parse.
            writer.Write(items[i].addARI.ToString());
            writer.WritePropertyName("enchantLVL");  //value
            writer.Write(items[i].enchantLVL.ToString());
            writer.WriteObjectEnd();
        }
        writer.WriteArrayEnd();

        writer.WriteObjectEnd();      //与上方的writer.WriteObjectStart();成对出现，各种JSON表达式
        sw.WriteLine(j_sb.ToString());    //把memory stream text 写到json file里 
        sw.Close();
        sw.Dispose();
    }

    //创建存档...........不存在时只会创建一次，之后每次读档写档都是rewritedate。。
    public void CreatePlayerData(string listPath, SwordPlayer player, Maps[] maps, int money, Items[] items)
    {
        System.IO.FileInfo file = new System.IO.FileInfo(listPath); //创建一个指向我们制定的路径的file类

        // Does nothing when a file already exists, so calling it over an existing save leaves that
        // save untouched; otherwise it builds the same document as ReWritePlayerDatas.
        if (!System.IO.File.Exists(listPath))
        {
            //★创建json文件★
            System.IO.StreamWriter sw = file.CreateText();      //使用系统的IO功能创建文件

            System.Text.StringBuilder j_sb = new System.Text.StringBuilder();       //create a stringbuilder json text
            LitJson.JsonWriter writer = new LitJson.JsonWriter(j_sb);  //create a  jsonwriter text ,which is (text)writer

            //★写入json数据★
            writer.WriteObjectStart();      //write  {

            writer.WritePropertyName("Money");  //property
            writer.Write(money.ToString());

            writer.WritePropertyName("SwordPlayer");    //property--Object
            writer.WriteObjectStart();
            writer.WritePropertyName("attribute");  //value
            writer.Write(player.attribute.ToString());
            writer.WritePropertyName("strength");  //value
            writer.Write(player.strength.ToString());
            writer.WritePropertyName("attack");  //value
            writer.Write(player.attack.ToString());
            writer.WritePropertyName("physicalEffort");  //value
            writer.Write(player.physicalEffort.ToString());
            writer.WritePropertyName("blood");  //value
            writer.Write(player.blood.ToString());
            writer.WritePropertyName("wit");  //value
            writer.Write(player.wit.ToString());
            writer.WritePropertyName("magicAttack");  //value
            writer.Write(player.magicAttack.ToString());
            writer.WritePropertyName("magicPower");  //value
            writer.Write(player.magicPower.ToString());
            writer.WritePropertyName("magicPoint");  //value
            writer.Write(player.magicPoint.ToString());
            writer.WritePropertyName("agile");  //value
            writer.Write(player.agile.ToString());
            writer.WritePropertyName("criticalStrike");  //value
            writer.Write(player.criticalStrike.ToString());
            writer.WritePropertyName("EXP");  //value
            writer.Write(player.EXP.ToString());
            writer.WritePropertyName("Level");  //value
            writer.Write(player.Level.ToString());
            writer.WriteObjectEnd();

            writer.WritePropertyName("Maps");  //property--Array
            writer.WriteArrayStart();
            // Written in index order, the same order ReadPlayerDatas uses to fill Global.maps.
            for (int i = 0; i < maps.Length; i++)
            {
                writer.WriteObjectStart();
                writer.WritePropertyName("order");  //value
                writer.Write(maps[i].order.ToString());
                writer.WritePropertyName("passEasy");  //value
                writer.Write(maps[i].passEasy.ToString());
                writer.WritePropertyName("passNormal");  //value
                writer.Write(maps[i].passNormal.ToString());
                writer.WritePropertyName("passHard");  //value
                writer.Write(maps[i].passHard.ToString());
                writer.WriteObjectEnd();
            }
            writer.WriteArrayEnd();

            writer.WritePropertyName("Items");  //property-Array
            writer.WriteArrayStart();
            // Same per-item layout as ReWritePlayerDatas, so either method produces a file the
            // reader accepts.
            for (int i = 0; i < items.Length; i++)
            {
                writer.WriteObjectStart();
                writer.WritePropertyName("type");  //value
                writer.Write(items[i].type.ToString());
                writer.WritePropertyName("count");  //value
                writer.Write(items[i].count.ToString());
                writer.WritePropertyName("addATK");  //value
                writer.Write(items[i].addATK.ToString());
                writer.WritePropertyName("addMAT");  //value
                writer.Write(items[i].addMAT.ToString());
                writer.WritePropertyName("addHP");  //value
                writer.Write(items[i].addHP.ToString());
                writer.WritePropertyName("addMP");  //value
                writer.Write(items[i].addMP.ToString());
                writer.WritePropertyName("addARI");  //value
                writer.Write(items[i].addARI.ToString());
                writer.WritePropertyName("enchantLVL");  //value
                writer.Write(items[i].enchantLVL.ToString());
                writer.WriteObjectEnd();
            }
            writer.WriteArrayEnd();

            writer.WriteObjectEnd();      //与上方的writer.WriteObjectStart();成对出现，各种JSON表达式
            sw.WriteLine(j_sb.ToString());    //把memory stream text 写到json file里 
            sw.Close();
            sw.Dispose();
        }
    }
}
/// <summary>
/// none is the first member, so it is the value a Direct field holds by default.
/// </summary>
public enum Direct 
{
    none,
    up,
    down,
    left,
    right
}
//单双人选择的枚举
public enum PlayType
{
    /// <summary>
    /// PlayerOne is the first member and therefore the default PlayType.
    /// </summary>
    PlayerOne,
    playerTwo
}
//枚举装备种类
public enum ItemsTypes
{
    /// <summary>
    /// These member names are what the save file stores, through ToString in the writer and
    /// Enum.Parse in the reader, so renaming any of them stops older saves using that name from
    /// loading.
    /// </summary>
    Weapon,
    Clothing,
    Belt,
    Shoes,
    HPDrug,
    MPDrug
}
