/*
 * Drives whole fights with the Game helpers and checks the battle rules by what the scene holds
 * afterwards: monsters chasing and attacking, damage and its digit pop-ups, kills, coins, death,
 * regeneration and potions, levelling, wall and map unlocks, pausing and the camera. Each test
 * opens with Game.Fight or Game.Town, sends text commands through Game.Do, and reads FightGlobel,
 * Global, animators and clones counted by name. DropCoin and Loot chain kills and a pickup so a
 * test can start with gold in hand.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BattleTests
{
    static GameObject First { get { return (GameObject)FightGlobel.monstersArray[0]; } }

    [Fact]
    public void MonstersChaseTheHeroAndStopToAttack()
    {
        Game.Fight();
        GameObject near = FightGlobel.monstersArray.Cast<GameObject>().OrderBy(m => m.transform.position.x).First();
        GameObject far = Host.sceneObjects.First(m => m.name == "monster1(Clone)" && m != near);
        // The near monster starts at 10 and the far one at 20; after 30 frames only the near one
        // has stepped toward the hero at 0.
        far.transform.position = new Vector3(20, -0.8f, 0);
        near.transform.position = new Vector3(10, -0.8f, 0);
        Game.Do("frames 30");
        Assert.InRange(near.transform.position.x, 8.99f, 9.26f);
        Assert.Equal(20f, far.transform.position.x);
        Animator animator = near.GetComponent<Animator>();
        Assert.True(animator.GetBool("IsLeftWalk") && animator.GetBool("IsRightLeft") && !animator.GetBool("IsLeftAttack"));
        // A long frame can carry the hero past a walking monster, into its reach on the other side, and back.
        Transform hero = Program.Find("Player").transform;
        // One unit right of the monster, the hero is in its reach, so the next frame turns it to
        // the right attack.
        hero.position = near.transform.position + new Vector3(1, 0, 0);
        Game.Do("frames 1");
        Assert.True(animator.GetBool("IsRightAttack") && !animator.GetBool("IsLeftWalk"));
        hero.position = new Vector3(0, -0.8f, 0);
        Game.Do("frames 1");
        Assert.True(animator.GetBool("IsLeftWalk") && !animator.GetBool("IsRightAttack"));
        // Over 600 frames the monster closes to between 1.1 and 1.5 and attacks instead of
        // walking.
        Game.Do("frames 600");
        Assert.InRange(near.transform.position.x, 1.1f, 1.5f);
        Assert.True(animator.GetBool("IsLeftAttack") && !animator.GetBool("IsLeftWalk"));
        // Walking to 5 takes the hero past it, so it turns to walk right, and the far monster
        // starts to move.
        Game.Do("key RightArrow 30");
        Assert.True(animator.GetBool("IsRightWalk") && !animator.GetBool("IsRightLeft"));
        Assert.True(far.transform.position.x < 20f);
        Game.ClearPart();
        GameObject walker = Host.sceneObjects.First(m => m.name == "monster2(Clone)");
        // A monster2 placed 10 units right of the hero halts 2.9 to 4 away, a longer reach than
        // monster1's 1.1 to 1.5.
        walker.transform.position = new Vector3(Game.HeroX() + 10, -0.8f, 0);
        Game.Do("frames 600");
        Assert.InRange(walker.transform.position.x - Game.HeroX(), 2.9f, 4f);
        Assert.True(walker.GetComponent<Animator>().GetBool("IsLeftAttack"));
    }

    [Fact]
    public void AHitTakesMostOfTheAttackAndShowsTheDigitsAndHurtPose()
    {
        Game.Fight();
        // With items[3].addARI and criticalStrike at 0, a hit on 1000 hp must do 90 to 100 damage.
        Global.items[3].addARI = 0;
        Global.player.criticalStrike = 0;
        GameObject monster = Host.sceneObjects.First(m => m.name == "monster1(Clone)");
        monster.GetComponent<Monsters>().hp = 1000;
        Game.Do("enter monster1(Clone) Sword");
        Assert.InRange(monster.GetComponent<Monsters>().hp, 900f, 910f);
        int damage = (int)(1000 - monster.GetComponent<Monsters>().hp);
        // One hpPre object per digit: 95 damage gives hpPre9 and hpPre5, two objects, while 100
        // would give three.
        Assert.Equal(damage < 100 ? 2 : 3, Enumerable.Range(0, 10).Sum(d => Game.Count("hpPre" + d + "(Clone)")));
        Assert.NotEqual(0, Game.Count("hpPre" + damage % 10 + "(Clone)"));
        Assert.Equal(1, Game.Count("BeAttackedEffiectPre(Clone)"));
        Assert.True(monster.GetComponent<Animator>().GetBool("BeAttacked"));
        Game.Do("frames 13");
        Assert.Equal(0, Game.Count("BeAttackedEffiectPre(Clone)"));
        Game.Do("frames 18");
        Assert.False(monster.GetComponent<Animator>().GetBool("BeAttacked"));
        Assert.Equal(0, Enumerable.Range(0, 10).Sum(d => Game.Count("hpPre" + d + "(Clone)")));
        // With criticalStrike at 1000 the next hit is critical, taking 170 to 210 more, and its
        // criticalPre lasts past 119 frames but not 121.
        Global.player.criticalStrike = 1000;
        Game.Do("enter monster1(Clone) Sword");
        Assert.InRange(monster.GetComponent<Monsters>().hp, 700f, 730f);
        Assert.Equal(1, Game.Count("criticalPre(Clone)"));
        Game.Do("frames 119");
        Assert.Equal(1, Game.Count("criticalPre(Clone)"));
        Game.Do("frames 2");
        Assert.Equal(0, Game.Count("criticalPre(Clone)"));
        Global.player.criticalStrike = 0;
        // The right skill's effect touching the monster takes it to between 600 and 640.
        Game.Do("pointer SkillPanel down 500 100", "drag SkillPanel 700 100 6", "anim Player 2 RightSkill 0.6", "frames 1", "enter monster1(Clone) rightSkillEffect(Clone)");
        Assert.InRange(monster.GetComponent<Monsters>().hp, 600f, 640f);
    }

    // Kills monsters one at a time until one drops a coin.
    static GameObject DropCoin()
    {
        // When the list is empty, ClearPart runs frames until the next part begins; at most 40
        // kills are tried.
        for (int i = 0; i < 40 && Game.Count("gold(Clone)") == 0; i++)
        {
            if (FightGlobel.monstersArray.Count == 0) Game.ClearPart();
            Game.Do("enter " + First.name + " Sword", "frames 1");
        }
        return Program.Find("gold(Clone)");
    }

    // Lets a dropped coin land and picks it up.
    static int Loot()
    {
        DropCoin();
        // The coin lands on Ground first, which makes it a trigger, and then the Player's entry
        // picks it up.
        Game.Do("collide gold(Clone) Ground", "enter gold(Clone) Player", "frames 1");
        return FightGlobel.GetGold;
    }

    [Fact]
    public void AKilledMonsterGivesItsExpAndLeavesTheFight()
    {
        Game.Fight();
        GameObject monster = First;
        Game.Do("enter " + monster.name + " Sword", "frames 1");
        // One hit kills this monster for 30 exp, shown as EXPPre with the digit objects EXPPoint3
        // and EXPPoint0.
        Assert.Equal(30f, FightGlobel.GetEXP);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Game.Count("EXPPre(Clone)"), Game.Count("EXPPoint3(Clone)"), Game.Count("EXPPoint0(Clone)") });
        Assert.DoesNotContain(monster, FightGlobel.monstersArray.Cast<GameObject>());
        Assert.DoesNotContain(monster, Host.sceneObjects);
        Game.Do("frames 31");
        Assert.Equal(0, Game.Count("EXPPoint3(Clone)"));
    }

    [Fact]
    public void ALandedCoinIsPickedUpOnceForFiveToNineteenGold()
    {
        Game.Fight();
        GameObject coin = DropCoin();
        Game.Do("collide gold(Clone) Ground");
        Assert.True(coin.GetComponent<BoxCollider>().isTrigger);
        Assert.False(coin.GetComponent<Rigidbody>().useGravity);
        Game.Do("enter gold(Clone) Player", "frames 1");
        int gold = FightGlobel.GetGold;
        Assert.InRange(gold, 5, 19);
        Assert.DoesNotContain(coin, Host.sceneObjects);
        Assert.Equal(gold.ToString(), Game.Text("GoldCount"));
        Assert.True(Game.Get<AudioSource>("getGold").isPlaying);
        // Points digits: 7 gives one object and 14 two; at 11 both are Points1, so one is taken
        // off that count.
        Assert.Equal(gold < 10 ? 1 : 2, Enumerable.Range(0, 10).Sum(d => Game.Count("Points" + d + "(Clone)")));
        Assert.Equal(1, Game.Count("Points" + gold % 10 + "(Clone)") + (gold == 11 ? -1 : 0));
    }

    [Fact]
    public void TheHeroDiesAtZeroAndFailGoesBackToTownKeepingTheLoot()
    {
        Game.Fight();
        int gold = Loot();
        float exp = FightGlobel.GetEXP;
        // Each Attack touch takes 10 hp, 450 to 440, so 44 more bring the hero to exactly 0 and
        // set isDied.
        Game.Do("enter Player Attack", "frames 1");
        Assert.Equal("440/450", Game.Text("hp"));
        for (int i = 0; i < 44; i++) Game.Do("enter Player Attack");
        Assert.Equal(0f, FightGlobel.Nowhp);
        Assert.True(Game.Get<Animator>("Player").GetBool("isDied"));
        Game.Do("frames 1");
        Assert.True(Program.Find("Fail").activeSelf);
        Game.Do("call FightingUIController OnClickToBackCityFail");
        Game.Until("GameScene");
        // The 500 held before the fight plus the fight's gold, and its exp, carry back to town.
        Assert.Equal(500 + gold, Global.money);
        Assert.Equal(exp, Global.player.EXP);
    }

    [Fact]
    public void HpAndManaComeBackSlowlyAndPotionsAddAHundredCapped()
    {
        Game.Fight("call ShopToggle OnChangeValue true", "call ShopPanel OnClickBuyRedMedicine", "call ShopPanel OnClickBuyBlueMedicine");
        // Six hits leave 390 hp, and 610 frames regenerate 18 to 20 of it.
        for (int i = 0; i < 6; i++) Game.Do("enter Player Attack");
        Game.Do("frames 610");
        Assert.InRange(FightGlobel.Nowhp, 408f, 410f);
        // A red potion adds 100 capped at 450, here from about 409; the second use finds none left
        // and changes nothing.
        Game.Do("call FightingUIController UseHpMedicine", "call FightingUIController UseHpMedicine");
        Assert.Equal(450f, FightGlobel.Nowhp);
        Assert.Equal("0", Game.Text("hpCount"));
        Game.Do("enter Player Attack", "call FightingUIController UseHpMedicine");
        Assert.Equal(440f, FightGlobel.Nowhp);
        FightGlobel.Nowmp = 50;
        // From 50 mana the one blue potion gives 150, and the second use adds nothing.
        Game.Do("call FightingUIController UseMpMedicine", "call FightingUIController UseMpMedicine");
        Assert.Equal(new[] { 150f, 0f }, new[] { FightGlobel.Nowmp, Global.items[5].count });
        Game.Do("frames 1600");
        Assert.Equal(new[] { 450f, 200f }, new[] { FightGlobel.Nowhp, FightGlobel.Nowmp });
    }

    [Fact]
    public void EnoughExpRaisesTheLevelRefillsAndSaves()
    {
        Game.Fight();
        Game.Do("enter Player Attack");
        Game.ClearPart();
        // Clearing part 0 lifts the level to 2, refills hp from 440, and writes the new level and
        // exp to the save.
        Assert.Equal(new[] { 2f, 10f, 10f }, new[] { Global.player.Level, Global.player.attribute, Global.player.EXP });
        Assert.Equal(100f, FightGlobel.GetEXP);
        Assert.Equal(450f, FightGlobel.Nowhp);
        Assert.Contains("\"EXP\":\"10\",\"Level\":\"2\"", Game.Save());
        Assert.True(Game.Get<AudioSource>("upLevelAudio").isPlaying);
        Game.Do("key RightArrow 10");
        // UpLevelPre is still at the hero after he walks, so it follows him; it is gone within 60
        // frames.
        Assert.Equal(Program.Find("Player").transform.position, Program.Find("UpLevelPre(Clone)").transform.position);
        Game.Do("frames 60");
        Assert.Equal(0, Game.Count("UpLevelPre(Clone)"));
    }

    [Fact]
    public void ClearedPartsOpenTheWallsAndTheWinUnlocksTheNextMap()
    {
        Game.Fight();
        Game.ClearPart();
        // Each cleared part turns the next wall into a trigger: part 1 brings five monster2
        // between x 55 and 75, part 2 the boss at x 90.
        Assert.True(Game.Get<BoxCollider>("Wall1").isTrigger);
        Assert.Equal(5, Game.Count("monster2(Clone)"));
        Assert.All(FightGlobel.monstersArray.Cast<GameObject>(), m => Assert.InRange(m.transform.position.x, 55f, 75f));
        Game.ClearPart();
        Assert.True(Game.Get<BoxCollider>("Wall2").isTrigger);
        Assert.Equal(90f, Program.Find("monsterboss(Clone)").transform.position.x);
        Assert.Null(GameObject.Find("Successful"));
        Game.ClearPart();
        // Successful appears a frame after the boss's part is cleared, and winning Easy on map One
        // marks passEasy in the save.
        Game.Do("frames 1");
        Assert.True(Program.Find("Successful").activeSelf);
        Game.Do("call FightingUIController OnClickToBackCitySuccessful");
        Game.Until("GameScene");
        Assert.Contains("\"order\":\"1\",\"passEasy\":\"True\"", Game.Save());
        Game.Do("call AdventureToggle OnChangeValue true", "call AdventurePanel OnClickResetAdventure");
        Assert.True(Game.Get<UnityEngine.UI.Toggle>("Map1").interactable);
    }

    [Fact]
    public void WinningUnlocksAsTheMapAndDifficultySay()
    {
        string[] maps = { "One", "Two", "Three", "Four", "Five" };
        string[] levels = { "Easy", "Normal", "Hard" };
        // Each row: map chosen, difficulty chosen, map checked, flag checked (0 easy, 1 normal, 2
        // hard). Row {4, 0, 0, 1}: map Five on Easy loads Fighting4_0 and must set
        // maps[0].passNormal.
        int[,] cases = { { 4, 0, 0, 1 }, { 1, 1, 2, 1 }, { 4, 1, 0, 2 }, { 2, 2, 3, 2 } };
        Game.Town();
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            Game.Do("call AdventureToggle OnChangeValue true", "call AdventurePanel OnClickMap" + maps[cases[i, 0]],
                "call AdventurePanel OnClick" + levels[cases[i, 1]], "call AdventurePanel OnClickStart");
            Game.Until("Fighting" + cases[i, 0] + "_" + cases[i, 1]);
            Game.Do("call FightingUIController OnClickToBackCitySuccessful");
            Game.Until("GameScene");
            Maps map = Global.maps[cases[i, 2]];
            Assert.True(new[] { map.passEasy, map.passNormal, map.passHard }[cases[i, 3]]);
        }
        Assert.False(Global.maps[1].passEasy);
    }

    [Fact]
    public void PauseSoundAndQuitFromTheFight()
    {
        Game.Fight();
        // Paused, 10 frames of RightArrow leave the hero at 0; resumed, 6 frames move him one
        // unit.
        Game.Do("call FightingUIController OnClickToPause", "key RightArrow 10");
        Assert.True(Program.Find("pauseUI").activeSelf);
        Assert.Equal(0f, Game.HeroX());
        Game.Do("call FightingUIController OnClickToBack", "key RightArrow 6");
        Assert.Null(GameObject.Find("pauseUI"));
        Assert.Equal(1f, Game.HeroX(), 2);
        Game.Do("call FightingUIController OnAudioClose true");
        Assert.False(Game.Get<AudioListener>("Main Camera").enabled);
        Game.Do("call FightingUIController OnAudioOpen true");
        Assert.True(Game.Get<AudioListener>("Main Camera").enabled);
        // Escape opens the exitGame dialog: No closes it, and Yes sets Host.quit.
        Game.Do("key Escape", "call FightingUIController No");
        Assert.Null(GameObject.Find("exitGame"));
        Game.Do("key Escape", "call FightingUIController Yes");
        Assert.True(Host.quit);
    }

    [Fact]
    public void BackToTownFromThePauseKeepsTheLoot()
    {
        Game.Fight();
        int gold = Loot();
        float exp = FightGlobel.GetEXP;
        Game.Do("call FightingUIController OnClickToPause", "call FightingUIController OnClickToBackCity");
        Game.Until("GameScene");
        // Leaving from the pause panel sets time back to 1 and keeps the gold and exp.
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal((500 + gold).ToString(), Game.Text("money"));
        Assert.Contains("\"EXP\":\"" + exp + "\"", Game.Save());
    }

    [Fact]
    public void TheCameraTakesTheHerosXWhenHeLeavesAWall()
    {
        Game.Fight();
        // The Player leaving Wall0 moves the camera to his x of 5; the Sword leaving it must leave
        // the camera there.
        Game.Do("key RightArrow 30", "exit Wall0 Player");
        Assert.Equal(5f, Program.Find("Main Camera").transform.position.x, 2);
        Game.Do("exit Wall0 Sword");
        Assert.Equal(5f, Program.Find("Main Camera").transform.position.x, 2);
    }
}
