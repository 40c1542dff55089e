/*
 * Drives the title screen and slot-one save file through the Game harness and checks the result in
 * scene names, UI objects and the Global fields. The tests cover several things. Choosing slot one
 * creates PlayerData1.txt and reaches the loading scene. A new save starts with 500 money, level 1
 * and a fixed item order. A purchase survives a trip back to the title. Writing and reading a save
 * preserves every public field. The loading bar moves at most one hundredth per frame.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void SlotOneWritesTheSaveAndLoadsThroughTheLoadingScreen()
    {
        Game.Title();
        Game.Do("call S_UIControllers ClickContinueButton");
        // Continue both shows the slot-picker background and makes its own button
        // non-interactable.
        Assert.True(Program.Find("playShowBg").activeSelf);
        Assert.False(Game.Get<UnityEngine.UI.Button>("continueButton").interactable);
        Game.Do("call S_UIControllers ClickToSelectPlayerOne", "frames 47");
        Assert.True(File.Exists(Path.Combine(Game.folder, "PlayerData1.txt")));
        Assert.True(Program.Find("playOneShow").activeSelf);
        // After 47 frames the scene is still the title and two frames later it is loading, which
        // pins the switch to that window.
        Assert.Equal("title", Host.sceneName);
        Game.Do("frames 2");
        Assert.Equal("asyncloading", Host.sceneName);
    }

    [Fact]
    public void NewGameReachesTownWithTheSavedMoneyAndLevel()
    {
        Game.Town();
        Game.Do("frames 1");
        Assert.Equal("500", Game.Text("money"));
        Assert.Equal("等级 1", Game.Text("level"));
        // In a fresh save only the first of the five maps has its easy pass set.
        Assert.Equal(new[] { true, false, false, false, false }, Global.maps.Select(m => m.passEasy));
        Assert.False(Global.maps[0].passNormal);
        Assert.Equal(new[] { ItemsTypes.Weapon, ItemsTypes.Clothing, ItemsTypes.Belt, ItemsTypes.Shoes, ItemsTypes.HPDrug, ItemsTypes.MPDrug },
            Global.items.Select(i => i.type));
    }

    [Fact]
    public void AnExistingSaveIsKept()
    {
        Game.Town();
        // One red potion costs 100 of the starting 500, so a reload that shows 400 and one potion
        // proves the slot was read back, not recreated.
        Game.Do("call ShopToggle OnChangeValue true", "call ShopPanel OnClickBuyRedMedicine", "call MenuUIController OnClickToBack", "frames 1");
        Assert.Equal("title", Host.sceneName);
        Game.Do("call S_UIControllers ClickContinueButton", "call S_UIControllers ClickToSelectPlayerOne");
        Game.Until("GameScene");
        Assert.Equal("400", Game.Text("money"));
        Assert.Equal(1, Global.items[4].count);
    }

    [Fact]
    public void EveryFieldWrittenReadsBack()
    {
        Game.Town();
        // Every field gets a distinct value, and some get fractional ones, so swapped fields or
        // lost decimals fail the comparison.
        SwordPlayer player = new SwordPlayer { attribute = 1, strength = 2, attack = 3.5f, physicalEffort = 4, blood = 5, wit = 6, magicAttack = 7,
            magicPower = 8, magicPoint = 9, agile = 10, criticalStrike = 11.25f, EXP = 12.5f, Level = 13 };
        // The pass flags are staggered (map 0 none, map 3 and 4 all three) so each flag column
        // differs.
        Maps[] maps = Enumerable.Range(0, 5).Select(i => new Maps { order = i, passEasy = i > 0, passNormal = i > 1, passHard = i > 2 }).ToArray();
        Items[] items = Enumerable.Range(0, 6).Select(i => new Items { type = (ItemsTypes)i, count = i + 1, addATK = i + 2, addMAT = i + 3,
            addHP = i + 4, addMP = i + 5, addARI = i + 0.5f, enchantLVL = i + 6 }).ToArray();
        string path = Path.Combine(Game.folder, "PlayerData1.txt");
        WriteJson.writejson.ReWritePlayerDatas(path, player, maps, 777, items);
        ReadJson.readjson.ReadPlayerDatas(path);
        Assert.Equal(777, Global.money);
        // Reflection over the public fields means a field added later is compared without editing
        // the test.
        foreach (var field in typeof(SwordPlayer).GetFields()) Assert.Equal(field.GetValue(player), field.GetValue(Global.player));
        foreach (var field in typeof(Maps).GetFields())
        {
            Assert.Equal(maps.Select(m => field.GetValue(m)), Global.maps.Select(m => field.GetValue(m)));
        }
        foreach (var field in typeof(Items).GetFields())
        {
            Assert.Equal(items.Select(m => field.GetValue(m)), Global.items.Select(m => field.GetValue(m)));
        }
    }

    [Fact]
    public void LoadingBarClimbsOneStepAFrameAndOpensOnlyWhenFull()
    {
        Game.Title();
        Game.Do("call S_UIControllers ClickContinueButton", "call S_UIControllers ClickToSelectPlayerOne");
        Game.Until("asyncloading");
        UnityEngine.UI.Slider bar = Game.Get<UnityEngine.UI.Slider>("Slider");
        int frames = 0;
        while (Host.sceneName == "asyncloading")
        {
            float last = bar.value;
            Game.Do("frames 1");
            frames++;
            // Each frame the bar may stay put or rise by up to 0.01, with a small tolerance for
            // float error.
            Assert.InRange(bar.value - last, 0f, 0.0101f);
            // The bar may only reach 1 on the frame the scene leaves loading.
            Assert.True(bar.value < 1 || Host.sceneName != "asyncloading");
        }
        Assert.Equal(1f, bar.value, 3);
        // 100 steps of 0.01 fill the bar, so the count may run 100 to 102 frames.
        Assert.InRange(frames, 100, 102);
        Assert.Equal("GameScene", Host.sceneName);
    }
}
