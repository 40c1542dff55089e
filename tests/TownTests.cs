/*
 * Exercises the town scene through the Game harness, starting each test from Game.Town() and
 * checking Global fields, UI text, active objects and the saved text returned by Game.Save(). The
 * tests cover the delayed background music, the menu and quit prompt, and the four panel toggles.
 * They also cover attribute-point allocation and reset, equipment upgrades, potion purchases and
 * the map and difficulty picker. The expected numbers follow from a fresh save with 500 money.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TownTests
{
    [Fact]
    public void BackgroundMusicStartsAfterAboutTwoAndAHalfSeconds()
    {
        Game.Town();
        // Music must be silent after 140 frames and playing by 150, pinning its start to that
        // ten-frame window.
        Game.Do("frames 140");
        Assert.False(Game.Get<AudioSource>("backGM").isPlaying);
        Game.Do("frames 10");
        Assert.True(Game.Get<AudioSource>("backGM").isPlaying);
        Assert.Equal(0.1f, Game.Get<AudioSource>("backGM").volume);
    }

    [Fact]
    public void MenuOpensAndClosesSettingsSoundAndGuide()
    {
        Game.Town();
        Game.Do("call MenuUIController OnClickToSystemSetting");
        Assert.True(Program.Find("PauseUI").activeSelf);
        // GameObject.Find returns only active objects, so null means the camera object is inactive
        // or gone.
        Game.Do("call MenuUIController OnAudioClose true");
        Assert.Null(GameObject.Find("MainCamrea"));
        Game.Do("call MenuUIController OnAudioOpen true");
        Assert.NotNull(GameObject.Find("MainCamrea"));
        Game.Do("call MenuUIController OnClickFromPauseUIToMenu", "call MenuUIController OnClickGameGuide");
        Assert.Null(GameObject.Find("PauseUI"));
        Assert.NotNull(GameObject.Find("button"));
        Game.Do("call MenuUIController OnClickGameGuideOff");
        Assert.Null(GameObject.Find("button"));
    }

    [Fact]
    public void EscapeAsksWhetherToQuit()
    {
        Game.Town();
        // Escape followed by No must dismiss the exitGame prompt, and Escape followed by Yes sets
        // the quit flag.
        Game.Do("key Escape", "call MenuUIController No");
        Assert.Null(GameObject.Find("exitGame"));
        Game.Do("key Escape", "call MenuUIController Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void PanelTogglesShowAndHideTheirPanels()
    {
        Game.Town();
        foreach (string panel in new[] { "Player", "Knapsack", "Shop", "Adventure" })
        {
            // Each toggle is named after its panel plus "Toggle" and drives the object named after
            // it plus "Panel".
            Game.Do("call " + panel + "Toggle OnChangeValue true");
            Assert.True(Program.Find(panel + "Panel").activeSelf);
            Game.Do("call " + panel + "Toggle OnChangeValue false");
            Assert.Null(GameObject.Find(panel + "Panel"));
        }
    }

    [Fact]
    public void AttributePointsMoveIntoStatsAndBackUntilConfirmed()
    {
        Game.Town();
        Game.Do("call PlayerToggle OnChangeValue true", "call PlayerPanel OnClickPlayerReset");
        Assert.Equal("攻击 100", Game.Text("attack"));
        Assert.Equal("血量 450", Game.Text("blood"));
        // Five points go one to each stat, so the sixth strength click finds no points left and
        // changes nothing. Strength stays 6 (5 + 1).
        Game.Do("call PlayerPanel OnClickAddStrengthButton", "call PlayerPanel OnClickAddPhysicalEffortButton", "call PlayerPanel OnClickAddWitButton",
            "call PlayerPanel OnClickAddMagicPowerButton", "call PlayerPanel OnClickAddAgileButton", "call PlayerPanel OnClickAddStrengthButton");
        Assert.Equal(new[] { 6f, 11f, 11f, 11f, 11f, 0f }, new[] { Global.player.strength, Global.player.physicalEffort, Global.player.wit,
            Global.player.magicPower, Global.player.agile, Global.player.attribute });
        // Attack rises by 10 per strength point, 50 to 60.
        Assert.Equal(new[] { 60f, 360f, 12f, 110f, 17f }, new[] { Global.player.attack, Global.player.blood, Global.player.magicAttack,
            Global.player.magicPoint, Global.player.criticalStrike });
        // The label shows 110 while the field holds 60, so the text is not the raw field value.
        Assert.Equal("攻击 110", Game.Text("attack"));
        // The second reduce has no effect: wit stops at its value before allocation (10), and only
        // one point returns.
        Game.Do("call PlayerPanel OnClickReduceWitButton", "call PlayerPanel OnClickReduceWitButton");
        Assert.Equal(new[] { 10f, 10f, 1f }, new[] { Global.player.wit, Global.player.magicAttack, Global.player.attribute });
        Assert.Contains("\"wit\":\"10\"", Game.Save());
        // After confirming, the confirmed values become the floor, so both reduce clicks change
        // nothing and the point stays unspent.
        Game.Do("call PlayerPanel OnClickSureButton", "call PlayerPanel OnClickReduceStrengthButton", "call PlayerPanel OnClickReduceAgileButton");
        Assert.Equal(new[] { 6f, 11f, 1f }, new[] { Global.player.strength, Global.player.agile, Global.player.attribute });
        // Confirming writes the stats to the save, with numbers stored as quoted strings.
        Assert.Contains("\"strength\":\"6\",\"attack\":\"60\"", Game.Save());
        Assert.Equal("属性点 1", Game.Text("attribute"));
    }

    [Fact]
    public void ResetRebuildsStartingStatsWithFivePointsALevelAndSavesNothing()
    {
        Game.Town();
        Game.Do("call PlayerToggle OnChangeValue true", "call PlayerPanel OnClickAddStrengthButton", "call PlayerPanel OnClickSureButton");
        // Level is set directly, so reset grants 5 points per level, 3 × 5 = 15, and restores
        // strength 5 and attack 50.
        Global.player.Level = 3;
        Game.Do("call PlayerPanel OnClickResetButton");
        Assert.Equal(new[] { 5f, 50f, 15f, 3f }, new[] { Global.player.strength, Global.player.attack, Global.player.attribute, Global.player.Level });
        // The save still holds the confirmed strength 6, so reset does not write.
        Assert.Contains("\"strength\":\"6\"", Game.Save());
    }

    [Fact]
    public void UpgradesCostFiftyALevelMoreAndSave()
    {
        Game.Town();
        Game.Do("call KnapsackToggle OnChangeValue true", "call KnapsackPanel OnClickKnapsackReset");
        Assert.Equal("强化 100", Game.Text("weaponMoney"));
        // Upgrade costs rise by 50 a level, so two weapon upgrades cost 100 + 150 and leave 500 −
        // 250 = 250. The next level is priced at 200.
        Game.Do("call KnapsackPanel OnClickWeaponIntensify", "call KnapsackPanel OnClickWeaponIntensify");
        Assert.Equal(250, Global.money);
        Assert.Equal(new[] { 2, 70, 14 }, new[] { Global.items[0].enchantLVL, Global.items[0].addATK, Global.items[0].addMAT });
        Assert.Equal("攻击力 70 魔攻 14", Game.Text("weapon"));
        Assert.Equal("强化 + 2", Game.Text("weaponIntensifyGrade"));
        Assert.Equal("强化 200", Game.Text("weaponMoney"));
        // Clothing and belt each cost 100 at level 0, dropping money from 250 to 50.
        Game.Do("call KnapsackPanel OnClickClothingIntensify", "call KnapsackPanel OnClickBeltIntensify");
        Assert.Equal(new[] { 110, 110, 50 }, new[] { Global.items[1].addMP, Global.items[2].addHP, Global.money });
        Assert.Contains("\"Money\":\"50\"", Game.Save());
        // With 50 left, the shoe upgrade (100) and the weapon upgrade (200) are both refused and
        // money is unchanged.
        Game.Do("call KnapsackPanel OnClickShoeIntensify", "call KnapsackPanel OnClickWeaponIntensify");
        Assert.Equal(new[] { 0, 2, 50 }, new[] { Global.items[3].enchantLVL, Global.items[0].enchantLVL, Global.money });
        Assert.Equal("50", Program.Find("KnapsackPanel").transform.Find("money").GetComponent<Text>().text);
    }

    [Fact]
    public void PotionsCostAHundredAndAreRefusedBelowThat()
    {
        Game.Town();
        Game.Do("call ShopToggle OnChangeValue true");
        // At 100 each, 500 buys five potions (3 red, 2 blue), and the sixth purchase is refused
        // and plays the refusal sound.
        for (int i = 0; i < 3; i++) Game.Do("call ShopPanel OnClickBuyRedMedicine", "call ShopPanel OnClickBuyBlueMedicine");
        Assert.Equal(new[] { 3, 2, 0 }, new[] { Global.items[4].count, Global.items[5].count, Global.money });
        Assert.True(Game.Get<AudioSource>("DontMedicine").isPlaying);
        // The item type is saved as its enum name and the count as a quoted string.
        Assert.Contains("\"type\":\"MPDrug\",\"count\":\"2\"", Game.Save());
        Assert.Equal("0", Program.Find("ShopPanel").transform.Find("money").GetComponent<Text>().text);
    }

    [Fact]
    public void MapPickerUnlocksByPassFlagsAndStartsTheChosenFight()
    {
        Game.Town();
        // Starting with a difficulty but no map chosen stays in the town scene.
        Game.Do("call AdventureToggle OnChangeValue true", "call AdventurePanel OnClickEasy", "call AdventurePanel OnClickStart", "frames 1");
        Assert.Equal("GameScene", Host.sceneName);
        Game.Do("call AdventurePanel OnClickResetAdventure");
        Assert.True(Game.Get<Toggle>("Map0").interactable);
        Assert.False(Game.Get<Toggle>("Map1").interactable);
        // Choosing the second map makes easy non-interactable, and the first map enables only
        // easy.
        Game.Do("call AdventurePanel OnClickMapTwo");
        Assert.False(Game.Get<Toggle>("easy").interactable);
        Game.Do("call AdventurePanel OnClickMapOne");
        Assert.Equal(new[] { true, false, false }, new[] { Game.Get<Toggle>("easy").interactable, Game.Get<Toggle>("normal").interactable,
            Game.Get<Toggle>("hard").interactable });
        // A map with no difficulty chosen also fails to start, while map one on easy goes through
        // loading to Fighting0_0.
        Game.Do("call AdventurePanel OnClickStart", "frames 1");
        Assert.Equal("GameScene", Host.sceneName);
        Game.Do("call AdventurePanel OnClickEasy", "call AdventurePanel OnClickStart", "frames 1");
        Assert.Equal("asyncloading", Host.sceneName);
        Game.Until("Fighting0_0");
    }
}
