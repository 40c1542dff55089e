/*
 * Runs the battle HUD and the flow into and out of a fight. Start seeds FightGlobel from the saved
 * player. Update redraws bars and text from FightGlobel every frame, levels the player up when
 * experience passes the threshold, and shows the win or fail panel. The button handlers pause, use
 * potions, or save through WriteJson before going back to the city. Maximum HP is blood plus
 * items[2].addHP and maximum MP is magicPoint plus items[1].addMP throughout. Every exit stores
 * the target scene under the LoadSence key and opens the asyncloading scene, which reads that key.
 */
using UnityEngine;
using UnityEngine.UI;

public class FightingUIController : MonoBehaviour
{
    public Text hpCount;       //显示hp药剂的数量
    public Text mpCount;       //显示mp药剂的数量
    public Text hp;            //显示hp
    public Text mp;            //显示mp
    public Slider EXPSlider;    //经验条滑动条
    public Slider HPSlider;     //hp滑动条
    public Slider MPSlider;     //mp滑动条
    public GameObject pauseUI;  //暂停界面
    public Text GoldCount;      //显示金币数量
    public GameObject MainCamera;    //游戏主视图
    public GameObject Successful;    //成功页面
    public GameObject Fail;          //失败页面

    public GameObject UpLevelPre;   //升级的特效
    //一些音频资源
    public AudioSource getGold;
    public AudioSource ButtonAudiosss;
    public AudioSource eatMedicine;
    public AudioSource upLevelAudio;
    public GameObject exitGame;
    /// <summary>
    /// Starting HP, MP and experience, copied from the saved player in Start and pushed into
    /// FightGlobel by Refresh.
    /// </summary>
    private float presenthp;
    private float presentmp;
    private float presentEXP;
    /// <summary>
    /// Gold total seen in the previous frame, compared each frame to detect a pickup.
    /// </summary>
    private int lastGold;


    void Awake()
    {
        Time.timeScale = 1;
    }
    void Start()
    {
        //获得玩家当前的所有生命值、魔法值和经验值
        presenthp = Global.player.blood + Global.items[2].addHP;
        // The fight starts at full HP and MP, not at any current value held from before.
        presentmp = Global.player.magicPoint + Global.items[1].addMP;
        presentEXP = Global.player.EXP;
        //调用刷新函数
        Refresh();

    }	// Update is called once per frame

    void Update()
    {
        //如果按下Esc按键，那么就需要退出游戏
        if (Input.GetKeyDown(KeyCode.Escape))     
        {
            exitGame.SetActive(true);
        }
        //如果当前还没有升级
        if (FightGlobel.GetEXP < Global.player.Level * Global.player.Level*200)       
        {
            //更新经验值进度条
            EXPSlider.value = FightGlobel.GetEXP / (Global.player.Level * Global.player.Level*200);   
        }
        //如果已经可以升级
        else          
        {
            //生成升级的预设体
            Instantiate(UpLevelPre, GameObject.FindGameObjectWithTag("Player").transform.position, Quaternion.identity);
            //播放升级的音乐
            upLevelAudio.Play();
            //保存溢出到下一级的经验值
            FightGlobel.GetEXP -= Global.player.Level * Global.player.Level*200;
            //刷新等级信息
            Global.player.Level++;
            //提升玩家的属性值
            Global.player.attribute += 5;
            //记录现在的经验值
            Global.player.EXP = FightGlobel.GetEXP;
            //更新存储信息
            FightGlobel.Nowhp = Global.player.blood + Global.items[2].addHP;
            // Together with the line above, a level-up refills HP and MP to the maximums.
            FightGlobel.Nowmp = Global.player.magicPoint + Global.items[1].addMP;
            // The new level and experience are saved, then read back from the same path. The
            // threshold is Level squared times 200: at level 3 with 2000 earned, 200 carries over,
            // the level becomes 4, and the next threshold is 3200. A surplus beyond one threshold
            // is handled over later frames, one level per frame.
            WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"),Global.player, Global.maps, Global.money, Global.items);
            //重新读取数据，刷新UI界面
            string url = PlayerPrefs.GetString("listPath");
            ReadJson.readjson.ReadPlayerDatas(url);
        }
        //如果获得了金币，播放获得金币的音效
        if (lastGold != FightGlobel.GetGold)
        {
            // Any change of the gold total since the previous frame plays the pickup sound once.
            getGold.Play();
        }
        //更新金币显示
        lastGold = FightGlobel.GetGold;
        GoldCount.text = FightGlobel.GetGold.ToString();
        // HP and MP text and sliders are redrawn every frame, so changes to Nowhp and Nowmp from
        // any script show without calling Refresh.
        hp.text = FightGlobel.Nowhp + "/" + (Global.player.blood + Global.items[2].addHP);
        mp.text = FightGlobel.Nowmp + "/" + (Global.player.magicPoint + Global.items[1].addMP);
        HPSlider.value = FightGlobel.Nowhp / (Global.player.blood + Global.items[2].addHP);
        MPSlider.value = FightGlobel.Nowmp / (Global.player.magicPoint + Global.items[1].addMP);
        //判断是否成功击败所有的怪物
        if (FightGlobel.part==3 && FightGlobel.monstersArray.Count==0)
        {
            // Stage 3 with an empty list means all three monster groups are gone.
            Successful.SetActive(true);
        }
        //判断主角的hp是不是变为0，如果是0的话那么就是死亡
        if (FightGlobel.Nowhp <= 0)
        {
            Fail.SetActive(true);
        }

    }
    //刷新函数，调用这个函数的时候用来刷新玩家的信息
    void Refresh()
    {
        // Adding rather than assigning makes GetEXP hold the player's total experience, not just
        // this fight's, which is why the exit handlers copy it into player.EXP instead of adding.
        FightGlobel.GetEXP += presentEXP;
        FightGlobel.Nowhp = presenthp;
        FightGlobel.Nowmp = presentmp;
        hp.text = presenthp + "/" + (Global.player.blood + Global.items[2].addHP);
        mp.text = presentmp + "/" + (Global.player.magicPoint + Global.items[1].addMP);
        // Item slots 4 and 5 hold the HP and MP potions used by UseHpMedicine and UseMpMedicine.
        hpCount.text = Global.items[4].count.ToString();
        mpCount.text = Global.items[5].count.ToString();
        EXPSlider.value = presentEXP / (Global.player.Level * Global.player.Level*200);
        HPSlider.value = presenthp / (Global.player.blood + Global.items[2].addHP);
        MPSlider.value = presentmp / (Global.player.magicPoint + Global.items[1].addMP);
    }

    public void Yes()
    {
        Application.Quit();
    }
    public void No()
    {
        exitGame.SetActive(false);
    }
    public void OnClickToPause()
    {
        ButtonAudiosss.Play();
        pauseUI.SetActive(true);
        // Scaling time to 0 freezes frame-time-driven movement and cooldowns until OnClickToBack
        // sets it back to 1.
        Time.timeScale = 0;
    }
    public void OnClickToBack()
    {
        ButtonAudiosss.Play();
        pauseUI.SetActive(false);
        Time.timeScale = 1;
    }
    //退回到游戏里面
    public void OnClickToBackCity()
    {
        ButtonAudiosss.Play();
        // Money is added to, because GetGold counts only this fight's pickups.
        Global.player.EXP = FightGlobel.GetEXP;
        Global.money += FightGlobel.GetGold;
        // Time scale persists across scenes, so it is restored here in case the game was paused.
        Time.timeScale = 1;
        WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"), Global.player, Global.maps, Global.money, Global.items);
        //切换场景需要释放内存，因此需要首先判断之前场景保存的引用是否存在，如果存在则需要进行删除（这里实现了部分的异步加载）
        if (PlayerPrefs.HasKey("LoadSence"))
        {
            PlayerPrefs.DeleteKey("LoadSence");
        }
        //准备切换到游戏场景
        PlayerPrefs.SetString("LoadSence", "GameScene");
        //当要退回到游戏界面的时候，走异步加载场景，先加载了Loading界面再加载出游戏界面
        Application.LoadLevel("asyncloading");
    }
    public void OnAudioOpen(bool isOn)
    {
        ButtonAudiosss.Play();
        // Both toggles drive the same listener: open enables it when on, close disables it when
        // on.
        MainCamera.GetComponent<AudioListener>().enabled = isOn;

    }
    public void OnAudioClose(bool isOn)
    {
        ButtonAudiosss.Play();
        MainCamera.GetComponent<AudioListener>().enabled = !isOn;
    }
    //当成功通关所有的怪物之后就返回游戏界面
    public void OnClickToBackCitySuccessful()
    {
        Global.player.EXP = FightGlobel.GetEXP;
        Global.money += FightGlobel.GetGold;
        //判断保存的进度，音律了简洁化代码，就简单的判断技才能是否解锁就行，地图是否解锁其实就是才能是否解锁
        if (Global.whichMap < 4 && Global.difficult == 0)
        {
            // Victory unlocks one step up a ladder: on maps 0 to 3 the next map opens at the same
            // difficulty, and finishing map 4 opens map 0 on the next difficulty. Example: map 2
            // on difficulty 1 sets maps[3].passNormal.
            Global.maps[Global.whichMap + 1].passEasy = true;
        }
        else if (Global.whichMap == 4 && Global.difficult == 0)
        {
            Global.maps[0].passNormal = true;
        }
        else if (Global.whichMap < 4 && Global.difficult == 1)
        {
            Global.maps[Global.whichMap + 1].passNormal = true;
        }
        else if (Global.whichMap == 4 && Global.difficult == 1)
        {
            Global.maps[0].passHard = true;
        }
        else if (Global.whichMap < 4 && Global.difficult == 2)
        {
            Global.maps[Global.whichMap + 1].passHard = true;
        }
        else if (Global.whichMap == 4 && Global.difficult == 2)
        {
            // Map 4 on the hardest difficulty marks itself, as there is no further step.
            Global.maps[4].passHard = true;
        }
        WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"), Global.player, Global.maps, Global.money, Global.items);
        //切换场景要释放内存，因此需要将之前保存的引用进行释放（部分异步加载）
        if (PlayerPrefs.HasKey("LoadSence"))
        {
            PlayerPrefs.DeleteKey("LoadSence");
        }
        PlayerPrefs.SetString("LoadSence", "GameScene");
        Application.LoadLevel("asyncloading");
    }
    //当失败的时候就直接回到游戏界面（先加载Loading界面，再从Loading界面跳转到游戏界面）
    public void OnClickToBackCityFail()  
    {
        Global.player.EXP = FightGlobel.GetEXP;
        Global.money += FightGlobel.GetGold;
        WriteJson.writejson.ReWritePlayerDatas(PlayerPrefs.GetString("listPath"), Global.player, Global.maps, Global.money, Global.items);
        //切换场景要释放内存，因此需要将之前保存的引用进行释放（部分异步加载）
        if (PlayerPrefs.HasKey("LoadSence"))
        {
            PlayerPrefs.DeleteKey("LoadSence");
        }
        PlayerPrefs.SetString("LoadSence", "GameScene");
        Application.LoadLevel("asyncloading");
    }
    //判断使用血量药剂
    public void UseHpMedicine()
    {
        //播放吃药剂的音频
        //当有血量药剂的时候才能使用
        if (Global.items[4].count > 0)
        {
            eatMedicine.Play();
            //使用完毕，药剂数量减一
            Global.items[4].count--;
            //更新药剂数量UI显示
            hpCount.text = Global.items[4].count.ToString();
            //主角血量增加
            FightGlobel.Nowhp += 100;
            //血量不能超过上限
            if (FightGlobel.Nowhp >= Global.player.blood + Global.items[2].addHP)
            {
                // Each potion restores 100, clipped to the maximum. Example: with a maximum of 500
                // and 450 current, the total of 550 is trimmed to 500.
                FightGlobel.Nowhp = Global.player.blood + Global.items[2].addHP;
            }


        }
    }
    public void UseMpMedicine()
    {
        if (Global.items[5].count > 0)
        {
            eatMedicine.Play();
            // MP potions follow the same rule with slot 5 and the MP maximum; the count lives in
            // Global.items, so the next write saves it.
            Global.items[5].count--;
            mpCount.text = Global.items[5].count.ToString();
            FightGlobel.Nowmp += 100;
            if (FightGlobel.Nowmp >= Global.player.magicPoint + Global.items[1].addMP)
            {
                FightGlobel.Nowmp = Global.player.magicPoint + Global.items[1].addMP;
            }


        }

    }


}
