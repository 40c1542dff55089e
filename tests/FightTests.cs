/*
 * Checks the hero's side of a fight: starting bars and wave, the tutorial pause, movement by keys
 * and drags, the attack combo, and swipe skills with their mana, effects and cooldown. Each test
 * opens a fight with Game.Fight, except the tutorial test, which starts one itself so the tutorial
 * stays open, then drives input through Game.Do and reads the hero's Animator parameters,
 * FightGlobel and UI components.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FightTests
{
    /// <summary>
    /// Looked up anew on each use, since every test loads a new scene.
    /// </summary>
    static Animator Hero { get { return Game.Get<Animator>("Player"); } }

    [Fact]
    public void FightStartsFullWithSavedPotionsAndPartZeroMonsters()
    {
        // One red potion bought in town makes the fight open with hpCount 1 and mpCount 0.
        Game.Fight("call ShopToggle OnChangeValue true", "call ShopPanel OnClickBuyRedMedicine");
        Assert.Equal(new[] { "450/450", "200/200", "1", "0" }, new[] { Game.Text("hp"), Game.Text("mp"), Game.Text("hpCount"), Game.Text("mpCount") });
        Assert.Equal(new[] { 1f, 1f }, new[] { Game.Get<Slider>("HPSlider").value, Game.Get<Slider>("MPSlider").value });
        Assert.Equal(0, FightGlobel.part);
        Assert.Equal(10, Game.Count("monster1(Clone)"));
        Assert.All(FightGlobel.monstersArray.Cast<GameObject>(), m => Assert.InRange(m.transform.position.x, 5f, 35f));
    }

    [Fact]
    public void TheTutorialStopsTimeUntilClosed()
    {
        Game.Town();
        Game.Do("call AdventureToggle OnChangeValue true", "call AdventurePanel OnClickMapOne", "call AdventurePanel OnClickEasy", "call AdventurePanel OnClickStart");
        Game.Until("Fighting0_0");
        // With the tutorial open, time scale is 0 and the hero stays at 0; once closed, 10 frames
        // move him 1.67, a sixth of a unit a frame.
        Game.Do("frames 60", "key RightArrow 10");
        Assert.Equal(0f, Game.HeroX());
        Assert.Equal(0f, Time.timeScale);
        Game.Do("call TeachScript OnClickToCloseTeach", "key RightArrow 10");
        Assert.Null(GameObject.Find("teach"));
        Assert.Equal(1.67f, Game.HeroX(), 2);
    }

    [Fact]
    public void ArrowKeysAndDragsRunTheHeroThatWayUntilTheyEnd()
    {
        Game.Fight();
        Game.Do("key RightArrow 30");
        Assert.Equal(5f, Game.HeroX(), 2);
        Assert.False(Hero.GetBool("isRun"));
        Game.Do("key LeftArrow 60");
        Assert.Equal(-5f, Game.HeroX(), 2);
        // Walking left turns him to y 180; a rightward MovePanel drag turns him back to 0.
        Assert.Equal(180f, Program.Find("Player").transform.eulerAngles.y);
        Game.Do("pointer MovePanel down 500 100", "drag MovePanel 600 100 31");
        Assert.Equal(0f, Game.HeroX(), 2);
        Assert.Equal(0f, Program.Find("Player").transform.eulerAngles.y);
        Assert.True(Hero.GetBool("isRun"));
        Game.Do("pointer MovePanel up 600 100", "frames 30");
        Assert.Equal(0f, Game.HeroX(), 2);
        Assert.False(Hero.GetBool("isRun"));
        // Once isDied is set, keys no longer move him.
        Hero.SetBool("isDied", true);
        Game.Do("key RightArrow 30");
        Assert.Equal(0f, Game.HeroX(), 2);
    }

    [Fact]
    public void TheComboFollowsTheAttackLayer()
    {
        Game.Fight();
        Game.Do("anim Player 2 Attack1 0", "key A");
        Assert.Equal(1, Hero.GetInteger("attack"));
        Game.Do("frames 30", "pointer SkillPanel down 500 100", "pointer SkillPanel click 500 100");
        Assert.Equal(2, Hero.GetInteger("attack"));
        Game.Do("anim Player 2 Attack2 0", "frames 30", "key A");
        Assert.Equal(3, Hero.GetInteger("attack"));
        // At normalized time 0.95 of Attack3 the combo returns to 0.
        Game.Do("anim Player 2 Attack3 0.95", "frames 2");
        Assert.Equal(0, Hero.GetInteger("attack"));
        Game.Do("anim Player 1 Died 0", "anim Player 2 - 0", "key A");
        Assert.Equal(0, Hero.GetInteger("attack"));
    }

    [Fact]
    public void SwipesAskForSkillsWhenTheManaAllows()
    {
        Game.Fight();
        // From 500,100: up asks for skill 1, down for 4, right for 2, left for 3.
        string[] swipes = { "500 300", "500 -100", "700 100", "300 100" };
        int[] skills = { 1, 4, 2, 3 };
        for (int i = 0; i < 4; i++)
        {
            Game.Do("anim Player 2 - 1", "frames 2", "pointer SkillPanel down 500 100", "drag SkillPanel " + swipes[i] + " 6");
            Assert.Equal(skills[i], Hero.GetInteger("skill"));
        }
        // A drag back to the start followed by a click is an attack, not a skill.
        Game.Do("anim Player 2 - 1", "frames 2", "pointer SkillPanel down 500 100", "drag SkillPanel 500 100 5", "pointer SkillPanel click 500 100");
        Assert.Equal(0, Hero.GetInteger("skill"));
        Assert.Equal(1, Hero.GetInteger("attack"));
        Game.Do("anim Player 2 - 1", "frames 2", "anim Player 2 - 0", "frames 2", "pointer SkillPanel down 500 100", "drag SkillPanel 500 300 2");
        Assert.Equal(0, Hero.GetInteger("skill"));
        // The down swipe's skill costs 120 mana, as the final skill below shows, so 119 is one
        // short.
        FightGlobel.Nowmp = 119;
        Game.Do("anim Player 2 - 1", "frames 2", "pointer SkillPanel down 500 100", "drag SkillPanel 500 -100 6");
        Assert.Equal(0, Hero.GetInteger("skill"));
    }

    [Fact]
    public void SkillsSpendManaSpawnEffectsAndCoolDown()
    {
        Game.Fight();
        // The right skill takes 20 of the 200 mana and sets its effect 1.5 ahead of the hero.
        Game.Do("pointer SkillPanel down 500 100", "drag SkillPanel 700 100 6", "anim Player 2 RightSkill 0.6", "frames 1");
        Assert.Equal(180f, FightGlobel.Nowmp);
        GameObject effect = GameObject.Find("rightSkillEffect(Clone)");
        Assert.Equal(1.5f, effect.transform.position.x);
        Game.Do("anim Player 2 - 0", "frames 6");
        Assert.True(effect.transform.position.x > 1.6f);
        // The cooldown fill falls 1/120 a frame: 0.95 after 6 frames, 0.5 after 60, 0 after 121,
        // when canSkill is true again.
        Assert.Equal(0.95f, Game.Get<Image>("Cooling").fillAmount, 2);
        Game.Do("frames 54");
        Assert.Equal(0.5f, Game.Get<Image>("Cooling").fillAmount, 1);
        Assert.Null(GameObject.Find("rightSkillEffect(Clone)"));
        Assert.Equal(182f, FightGlobel.Nowmp);
        Game.Do("frames 61");
        Assert.Equal(0f, Game.Get<Image>("Cooling").fillAmount);
        Assert.True(Game.Get<PlayerController>("Player").canSkill);
        float mana = FightGlobel.Nowmp;
        Game.Do("pointer SkillPanel down 500 100", "drag SkillPanel 500 -100 6", "anim Player 2 FinalSkill 0.6", "frames 1");
        Assert.Equal(mana - 120, FightGlobel.Nowmp);
        Assert.Equal(1, Game.Get<FinalSkillSelfScript>("finalSkillSelfEffect(Clone)").Index);
        Game.Do("frames 59");
        Assert.Equal(0, Game.Count("finalSkillEnemyEffect(Clone)"));
        Game.Do("frames 1");
        // The 18 enemy effects appear on the 60th frame after the cast.
        Assert.Equal(18, Game.Count("finalSkillEnemyEffect(Clone)"));
        Game.Do("frames 150");
        Assert.Equal(0, Game.Count("finalSkillSelfEffect(Clone)") + Game.Count("finalSkillEnemyEffect(Clone)"));
        Assert.False(Game.Get<PlayerController>("Player").canSkill);
        Game.Do("frames 210");
        Assert.Equal(0f, Game.Get<Image>("Cooling").fillAmount);
        Game.Do("frames 300");
        Assert.Equal(0f, Game.Get<Image>("Cooling").fillAmount);
    }
}
