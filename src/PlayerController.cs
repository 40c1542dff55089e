/*
 * Drives the player. Each frame it regenerates HP and MP into the shared FightGlobel values, reads
 * three animator layers, decides whether running is allowed, and handles the arrow keys and the A
 * key. Attack and skill choices are written as animator integers, and once the attack-layer state
 * passes 90% a coroutine sets both back to zero. LeftRun, RightRun, StopRun and the Skill methods
 * are public, so MoveDrag and other callers use them as well as the keyboard. SkillController
 * reads canSkill and attackStateInfo from here.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour {

    private int isRun;
    private int attack;
    private int skill;
    private int attackIndex;
    private int skillIndex;
    public AudioSource CutSkill;
    
    private AnimatorStateInfo baseStateInfo;
    private AnimatorStateInfo statusStateInfo;
    public AnimatorStateInfo attackStateInfo;
    private Animator animator;
     float time;
    
    private float speed;
    private float recoverTime;
    private bool canRun=true;
    public bool canSkill = true;
    void Awake()
    {
        animator = GetComponent<Animator>();
        isRun = Animator.StringToHash("isRun");
        attack = Animator.StringToHash("attack");
        skill = Animator.StringToHash("skill");
        attackIndex = 0;
        speed = 10;

    }

    void Update()
    {
        // Once a full second has built up, the next frame adds 2 HP and 2 MP and restarts the
        // count. Each is capped at the base stat plus its item bonus; for example, blood 100 with
        // addHP 20 caps HP at 120.
        if (recoverTime < 1)
        {
            recoverTime += Time.deltaTime;
        }
        else
        {
            FightGlobel.Nowhp += 2;
            FightGlobel.Nowmp += 2;
            recoverTime = 0;
            if (FightGlobel.Nowhp > (Global.player.blood + Global.items[2].addHP))
            {
                FightGlobel.Nowhp = Global.player.blood + Global.items[2].addHP;
            }
            if (FightGlobel.Nowmp > (Global.player.magicPoint + Global.items[1].addMP))
            {
                FightGlobel.Nowmp = Global.player.magicPoint + Global.items[1].addMP;
            }
           
        }
        baseStateInfo = animator.GetCurrentAnimatorStateInfo(0);
        statusStateInfo = animator.GetCurrentAnimatorStateInfo(1);
        attackStateInfo = animator.GetCurrentAnimatorStateInfo(2);
        // Recomputed every frame, so the false value set by StopRun lasts only until the next
        // Update.
        if (!attackStateInfo.IsTag(null))
        {
            canRun = false;
        }
        else
        {
            canRun = true;
        }
        if (attackIndex != 0||skillIndex!=0)
        {
            // Past 90% of the current attack-layer state, both indices go back to 0. This can
            // start the coroutine on several frames in a row before the reset lands.
            if (attackStateInfo.normalizedTime > 0.9)
            {
                StartCoroutine(wait());
            }
        }
        if (Input.GetKey(KeyCode.LeftArrow))
        {
            LeftRun();          
        }
        if(Input.GetKeyUp(KeyCode.LeftArrow))
        {
            StopRun();
        }
        if (Input.GetKey(KeyCode.RightArrow))
        {          
            RightRun();
        }
        if(Input.GetKeyUp(KeyCode.RightArrow))
        {
            StopRun();
        }
        if (Input.GetKeyDown(KeyCode.A))
        {
            Attack();  
        }
    }
	IEnumerator wait()
	{
		yield return new WaitForFixedUpdate();
		attackIndex = 0;
		skillIndex = 0;
		animator.SetInteger(attack, attackIndex);
		animator.SetInteger(skill, skillIndex);
	}

    /// <summary>
    /// The Skill methods only check MP and the cooldown flag and then set the animator integer;
    /// SkillController spends the MP when the effect spawns.
    /// </summary>
    public void Skill1()
    {
        if (canSkill&&FightGlobel.Nowmp >= 50)
        {
            skillIndex = 1;
			animator.SetInteger (skill, skillIndex);
        }
    }
    public void Skill2()
    {
		if (canSkill && FightGlobel.Nowmp >= 20)
        {
            skillIndex = 2;
			animator.SetInteger (skill, skillIndex);
        }
    }
    public void Skill3()
    {
		if (canSkill && FightGlobel.Nowmp >= 20)
        {
            skillIndex = 3;
			animator.SetInteger (skill, skillIndex);
        }
    }
    public void Skill4()
    {
		if (canSkill && FightGlobel.Nowmp >= 120)
        {
            skillIndex = 4;
            animator.SetInteger(skill, skillIndex);
        }
    }
    public  void LeftRun()
    {
        if (!animator.GetBool("isDied")&&canRun==true)
        {
            transform.eulerAngles = new Vector3(0, 180f, 0);
            animator.SetBool(isRun, true);
            // Translate works in local space by default, so after the 180° turn this vector maps
            // to world −x; speed 10 gives 10 units per second.
            transform.Translate(-transform.right * speed * Time.deltaTime);
        }

    }
    public void StopRun()
    {        
        canRun=false;
        animator.SetBool(isRun, false);
    }
    public void RightRun()
    {
        if (!animator.GetBool("isDied")&&canRun==true)
        {
            transform.eulerAngles = new Vector3(0, 0, 0);
            animator.SetBool(isRun, true);
            transform.Translate((transform.right) * speed * Time.deltaTime);
        }
        
    }
    public void Attack()
    {
        if (!statusStateInfo.IsTag("Died")&& animator.GetInteger(skill)==0)
        {
            // Combo: pressing after 40% of an "Attack1" state moves to 2, and after 40% of
            // "Attack2" moves to 3. Otherwise a new chain starts at 1, which is skipped while
            // index 1 is still set.
            if (attackIndex != 2 && attackStateInfo.IsTag("Attack1") && attackStateInfo.normalizedTime >= 0.4f)
            {
                attackIndex = 2;
                CutSkill.Play();
                animator.SetInteger(attack, attackIndex);
            }
            else if (attackIndex != 3 && attackStateInfo.IsTag("Attack2") && attackStateInfo.normalizedTime >= 0.4f)
            {
                attackIndex = 3;
                CutSkill.Play();
                animator.SetInteger(attack, attackIndex);
            }
            else if (attackIndex != 1)
            {
                CutSkill.Play();
                attackIndex = 1;
                animator.SetInteger(attack, attackIndex);
            }
        }

    }

}
