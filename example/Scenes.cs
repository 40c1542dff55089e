// Stands in for the engine's editor: the game's scenes and prefabs, built in code from the scripts in src/.
// Art and sound are blank placeholders: an object with the component and nothing else.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Host.LoadScene while Awake is held back, so every field set here is in
/// place before any script wakes; creation order is also the order in which scripts get Awake,
/// Start and Update.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keeps a repeat call from adding every scene a second time.
    /// </summary>
    static bool registered;

    public static void Register()
    {
        if (registered) return;
        registered = true;
        // Registration order gives the scene indexes: title 0, asyncloading 1, GameScene 2, then
        // the fighting scenes at 3 + map × 3 + difficulty, so Fighting2_1 is index 10 and
        // Fighting4_2 is 17.
        Host.AddScene("title", Title);
        Host.AddScene("asyncloading", AsyncLoading);
        Host.AddScene("GameScene", GameScene);
        for (int map = 0; map < 5; map++)
        {
            for (int difficulty = 0; difficulty < 3; difficulty++)
            {
                // The flag is computed here because a lambda reading map and difficulty directly
                // would see the loop counters' final values; only Fighting0_0 gets true.
                bool teach = map == 0 && difficulty == 0;
                Host.AddScene("Fighting" + map + "_" + difficulty, () => Fighting(teach));
            }
        }
    }

    static void Title()
    {
        Add<WriteJson>("WriteJson");
        S_UIControllers ui = Add<S_UIControllers>("S_UIControllers");
        Fill(ui);
        // The two objects Fill created start hidden, and while inactive GameObject.Find does not
        // see them.
        ui.playShowBg.SetActive(false);
        ui.playOneShow.SetActive(false);
    }

    static void AsyncLoading()
    {
        GameObject loading = new GameObject("Loading");
        loading.AddComponent<Loading>();
        // The slider sits on a child object, not on Loading itself.
        Host.Child(loading, "Slider").AddComponent<Slider>();
    }

    static void GameScene()
    {
        // Each frame runs scripts in creation order, so ReadJson's Start and Update come before
        // those of every script added after it.
        Add<ReadJson>("ReadJson");
        Add<WriteJson>("WriteJson");
        Fill(Add<DataController>("DataController"));
        Fill(Add<ResourceController>("ResourceController"));
        MenuUIController menu = Add<MenuUIController>("MenuUIController");
        // Set before Fill, which skips fields already set and would otherwise put a blank child
        // here instead of the tagged camera.
        menu.MainCamrea = Camera("MainCamrea");
        Fill(menu);
        menu.PauseUI.SetActive(false);
        menu.button.SetActive(false);
        menu.exitGame.SetActive(false);
        Panel<PlayerReset>("PlayerPanel", "PlayerToggle");
        Panel<KnapsackReset>("KnapsackPanel", "KnapsackToggle");
        Panel<BuyMedicine>("ShopPanel", "ShopToggle");
        AdventureReset adventure = Panel<AdventureReset>("AdventurePanel", "AdventureToggle");
        // Fill leaves arrays alone, so the map list is built by hand: children Map0 to Map4, each
        // with a Toggle and a Maps component whose order is its index.
        adventure.maps = new Maps[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject map = Host.Child(adventure.gameObject, "Map" + i);
            adventure.maps[i] = map.AddComponent<Maps>();
            adventure.maps[i].order = i;
            map.AddComponent<Toggle>();
        }
    }

    static void Fighting(bool teach)
    {
        Add<ReadJson>("ReadJson");
        Add<WriteJson>("WriteJson");
        Add<F_DataController>("F_DataController");
        // Tagged MainCamera by the helper, so Camera.main finds it; the fighting UI is given the
        // same object below.
        GameObject mainCamera = Camera("Main Camera");
        Add<BoxCollider>("Ground").gameObject.tag = "Ground";
        GameObject player = new GameObject("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, -0.8f, 0);
        player.AddComponent<Animator>();
        Fill(player.AddComponent<PlayerController>());
        player.AddComponent<PlayerBeAttackedScript>();
        player.AddComponent<BoxCollider>();
        GameObject sword = Host.Child(player, "Sword");
        sword.tag = "Around";
        sword.AddComponent<BoxCollider>();
        GameObject[] walls = new GameObject[4];
        for (int i = 0; i < 4; i++)
        {
            walls[i] = Add<WallsScript>("Wall" + i).gameObject;
            // Wall 0 stands at x = -10 and wall i otherwise at 40 × i, giving -10, 40, 80 and 120.
            walls[i].transform.position = new Vector3(i == 0 ? -10 : 40 * i, 0, 0);
            walls[i].AddComponent<BoxCollider>();
        }
        // Ten prefabs named Points0 to Points9, kept in that order.
        GameObject[] digits = Digits("Points");
        // Prefabs stay outside the scene and never run. Instantiate copies their fields, but
        // references to things outside the cloned tree, such as GoldPre and the digit array, are
        // kept as they are, so every clone shares them.
        GameObject gold = Host.Prefab("gold");
        Gold coin = gold.AddComponent<Gold>();
        coin.GoldPre = Prefab<PointReminder>("GoldPre");
        coin.Points = digits;
        gold.AddComponent<Rigidbody>();
        gold.AddComponent<BoxCollider>();
        GameObject[] hpPre = Digits("hpPre");
        GameObject[] expPoint = Digits("EXPPoint");
        GameObject expPre = Prefab<PointReminder>("EXPPre");
        GameObject beAttacked = Prefab<BeAttractEffectDsetory>("BeAttackedEffiectPre");
        GameObject critical = Prefab<MaskDestorySelf>("criticalPre");
        CreateGameobject create = Add<CreateGameobject>("CreateGameobject");
        create.walls = walls;
        // After the name come hp, EXP and attack: monster2 has 300 hp, gives 45 EXP and has attack
        // 20; only monster1 uses BlueFatScript.
        create.monster1 = Monster<BlueFatScript>("monster1", 90, 30, 10, gold, expPre, expPoint, beAttacked, hpPre, critical);
        create.monster2 = Monster<MonsterScript>("monster2", 300, 45, 20, gold, expPre, expPoint, beAttacked, hpPre, critical);
        create.monster3 = Monster<MonsterScript>("monster3", 600, 60, 30, gold, expPre, expPoint, beAttacked, hpPre, critical);
        create.monsterboss = Monster<MonsterScript>("monsterboss", 2000, 95, 50, gold, expPre, expPoint, beAttacked, hpPre, critical);
        // The engine runs scripts in the scene's order: the cooldown fill takes a new cooldown in the frame after SkillController sets it.
        Add<CoolingScript>("Cooling").gameObject.AddComponent<Image>().fillAmount = 0;
        SkillController skills = Add<SkillController>("SkillController");
        skills.rightSkillEffect = Skill<RightSkillEffectScript>("rightSkillEffect");
        skills.finalSkillSelfEffect = Skill<FinalSkillSelfScript>("finalSkillSelfEffect");
        skills.finalSkillEnemyEffect = Skill<FinalSkillEnemyScript>("finalSkillEnemyEffect");
        Fill(skills);
        Add<Drag>("SkillPanel");
        Add<MoveDrag>("MovePanel");
        FightingUIController ui = Add<FightingUIController>("FightingUIController");
        // Set before Fill for the same reason as the menu camera.
        ui.MainCamera = mainCamera;
        ui.UpLevelPre = Prefab<UpLevelDestory>("UpLevelPre");
        Fill(ui);
        ui.pauseUI.SetActive(false);
        ui.Successful.SetActive(false);
        ui.Fail.SetActive(false);
        ui.exitGame.SetActive(false);
        if (teach) Fill(Add<TeachScript>("TeachScript"));
    }

    /// <summary>
    /// The object joins the scene at once; during a build its Awake waits until the builder
    /// returns.
    /// </summary>
    static T Add<T>(string name) where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    static GameObject Camera(string name)
    {
        GameObject go = new GameObject(name);
        go.tag = "MainCamera";
        go.AddComponent<Camera>();
        go.AddComponent<AudioListener>();
        return go;
    }

    /// <summary>
    /// Fill runs before the panel is hidden, so its children exist; a hidden panel and its children
    /// get no Awake, and cannot be found by name, until the panel is activated.
    /// </summary>
    static T Panel<T>(string panel, string toggle) where T : MonoBehaviour, new()
    {
        T script = Add<T>(panel);
        Fill(script);
        script.gameObject.SetActive(false);
        OnOffScene onOff = Add<OnOffScene>(toggle);
        onOff.scene = script.gameObject;
        Fill(onOff);
        return script;
    }

    /// <summary>
    /// Built with Host.Prefab, so it is left out of the scene list and never wakes or updates;
    /// Instantiate uses it as a template.
    /// </summary>
    static GameObject Prefab<T>(string name) where T : Component, new()
    {
        GameObject go = Host.Prefab(name);
        go.AddComponent<T>();
        return go;
    }

    static GameObject[] Digits(string name)
    {
        GameObject[] digits = new GameObject[10];
        for (int i = 0; i < 10; i++) digits[i] = Prefab<PointReminder>(name + i);
        return digits;
    }

    static GameObject Skill<T>(string name) where T : Component, new()
    {
        GameObject go = Prefab<T>(name);
        go.tag = "Skill1";
        go.AddComponent<BoxCollider>();
        return go;
    }

    /// <summary>
    /// Components go on in the order Monsters, the given script, MonsterBeAttackedScript, Animator,
    /// BoxCollider, so GetComponent&lt;Collider&gt; on the monster gives its own box, never the
    /// Attack child's, which carries the tag MonsterAttack.
    /// </summary>
    static GameObject Monster<T>(string name, float hp, int exp, int attack, GameObject gold, GameObject expPre, GameObject[] expPoint,
        GameObject beAttacked, GameObject[] hpPre, GameObject critical) where T : Component, new()
    {
        GameObject go = Host.Prefab(name);
        Monsters monster = go.AddComponent<Monsters>();
        monster.hp = hp;
        monster.EXP = exp;
        monster.attack = attack;
        monster.gold = gold;
        monster.EXPPre = expPre;
        monster.EXPPoint = expPoint;
        go.AddComponent<T>();
        MonsterBeAttackedScript hurt = go.AddComponent<MonsterBeAttackedScript>();
        hurt.BeAttackedEffiectPre = beAttacked;
        hurt.hpPre = hpPre;
        hurt.criticalPre = critical;
        go.AddComponent<Animator>();
        go.AddComponent<BoxCollider>();
        GameObject attack1 = Host.Child(go, "Attack");
        attack1.tag = "MonsterAttack";
        attack1.AddComponent<BoxCollider>();
        return go;
    }

    // Gives every public field still empty a blank child object named after the field.
    static void Fill(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields())
        {
            if (field.GetValue(script) != null) continue;
            if (field.FieldType == typeof(GameObject))
            {
                field.SetValue(script, Host.Child(script.gameObject, field.Name));
            }
            else if (typeof(Component).IsAssignableFrom(field.FieldType))
            {
                GameObject go = Host.Child(script.gameObject, field.Name);
                field.SetValue(script, typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(field.FieldType).Invoke(go, null));
            }
        }
    }
}
