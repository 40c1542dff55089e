/*
 * Spawns skill effects while the player's attack layer plays a "RightSkill" or "FinalSkill" state,
 * using the direction held by the Drag component on the object named "SkillPanel". Once a state is
 * past half its length and FightGlobel holds enough MP, it spends the MP, creates the effect,
 * clears the player's canSkill flag and starts a cooldown coroutine that sets the flag back.
 * Update runs every frame, so clearing canSkill is what stops one animation from firing the skill
 * again.
 */
using UnityEngine;
using System.Collections;

public class SkillController : MonoBehaviour {
    Drag drag;
    PlayerController pc;
    GameObject player;
    GameObject go;
    public GameObject rightSkillEffect;
    public GameObject finalSkillSelfEffect;
    public GameObject finalSkillEnemyEffect;
    public AudioSource wanjian;
    public AudioSource upfight;
    public AudioSource sunshine;
    public float coolingTime;
    void Awake()
    {
        pc = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        player = GameObject.FindGameObjectWithTag("Player");
        drag = GameObject.Find("SkillPanel").GetComponent<Drag>();
    }
    // Update is called once per frame
    void Update()
    {
        if (pc.canSkill && pc.attackStateInfo.IsTag("RightSkill"))
        {
            // Turns the player toward the drag direction for the whole animation, before the
            // effect spawns.
            if (drag.dir == Direct.right)
            {
                player.transform.eulerAngles = new Vector3(0, 0, 0);
            }
            else if (drag.dir == Direct.left)
            {
                player.transform.eulerAngles = new Vector3(0, 180, 0);
            }
            if (pc.attackStateInfo.normalizedTime > 0.5f)
            {
                RightSkill();
            }
        }
        if (pc.canSkill && pc.attackStateInfo.IsTag("FinalSkill") && pc.attackStateInfo.normalizedTime > 0.5f)
        {
            if (drag.dir == Direct.up)
            {
                FinalSkillSelfUp();
            }
            else if (drag.dir == Direct.down)
            {
                FinalSkillSelf();
            }
        }
    }
    /// <summary>
    /// WaitForSeconds uses scaled time, so a timeScale of 0 also pauses the cooldown.
    /// </summary>
    IEnumerator CoolingTime(float time)
    {
        yield return new WaitForSeconds(time);
        pc.canSkill = true;
        coolingTime = 0;
    }
    IEnumerator StayTime(float time)
    {
        yield return new WaitForSeconds(time);
        FinalSkillEnemy();
    }
    void RightSkill()
    {
        // Costs 20 MP with a 2 s cooldown. The effect appears 1.5 units ahead on the chosen side
        // at y −0.18, mirrored when facing left.
        if (FightGlobel.Nowmp >= 20)
        {
            pc.canSkill = false;
            if (drag.dir == Direct.right)
            {
                player.transform.eulerAngles = new Vector3(0, 0, 0);
                go = Instantiate(rightSkillEffect, new Vector3(player.transform.position.x + 1.5f, -0.18f, 0), Quaternion.identity) as GameObject;

            }
            else if (drag.dir == Direct.left)
            {
                player.transform.eulerAngles = new Vector3(0, 180, 0);
                go = Instantiate(rightSkillEffect, new Vector2(player.transform.position.x - 1.5f, -0.18f), Quaternion.identity) as GameObject;
                go.transform.eulerAngles = new Vector2(0, 180);
            }
            FightGlobel.Nowmp -= 20;
            sunshine.Play();
            coolingTime = 2f;
            StartCoroutine(CoolingTime(coolingTime));
        }


    }
    void FinalSkillSelfUp()
    {
        if (FightGlobel.Nowmp >= 50)
        {
            // Facing is read from the y rotation: 0 means right, so the effect lands 5 units to
            // the right; otherwise it lands 5 units to the left.
            if (player.transform.eulerAngles.y == 0)
            {
                go = Instantiate(finalSkillSelfEffect, new Vector2(player.transform.position.x + 5, -0.4f), Quaternion.identity) as GameObject;
                go.GetComponent<FinalSkillSelfScript>().Index = 0;
            }
            else
            {
                go = Instantiate(finalSkillSelfEffect, new Vector2(player.transform.position.x - 5, -0.4f), Quaternion.identity) as GameObject;
            }
            FightGlobel.Nowmp -= 50;
            upfight.Play();
            pc.canSkill = false;
            coolingTime = 5;
            StartCoroutine(CoolingTime(coolingTime));
        }
    }
    void FinalSkillSelf()
    {
        // Costs 120 MP with a 7 s cooldown, and one second later adds the enemy-side barrage.
        if (FightGlobel.Nowmp >= 120)
        {
            pc.canSkill = false;
            wanjian.Play();
            go = Instantiate(finalSkillSelfEffect, new Vector2(player.transform.position.x, -0.4f), Quaternion.identity) as GameObject;
            go.GetComponent<FinalSkillSelfScript>().Index = 1;
            FightGlobel.Nowmp -= 120;
            coolingTime = 7;
            StartCoroutine(CoolingTime(coolingTime));
            StartCoroutine(StayTime(1));
        }
    }
    void FinalSkillEnemy()
    {
        pc.canSkill = false;
        // i runs −5, −3, −1, 1, 3, 5, giving six columns of three rows, or 18 effects. The rows
        // are shifted by one unit each; for example, i = −5 places them at x−5, x−6 and x−4.
        for (int i = -5; i <= 5; i += 2)
        {
            go = Instantiate(finalSkillEnemyEffect, new Vector2(player.transform.position.x + i, 0.65f), Quaternion.identity) as GameObject;
            go = Instantiate(finalSkillEnemyEffect, new Vector2(player.transform.position.x + i - 1, -0.44f), Quaternion.identity) as GameObject;
            go = Instantiate(finalSkillEnemyEffect, new Vector2(player.transform.position.x + i + 1, -1.45f), Quaternion.identity) as GameObject;
        }
    }
}
