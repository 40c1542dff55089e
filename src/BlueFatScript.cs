/*
 * Moves a monster along the x axis toward the player once the player is within tracking range, and
 * sets its animator booleans for walking or attacking on the player's side. Each frame it measures
 * the distance with the player's height set to the monster's and picks left or right by comparing
 * x positions. It then either steps by speed times frame time or, inside the attack distance,
 * stops and attacks. Beyond tracking range it clears the walk and attack flags and stays put.
 */
using UnityEngine;

public class BlueFatScript : MonoBehaviour {
    private Animator animator;
    private Transform player;
    public float attackDistance;        //怪物发起攻击的距离
    public float speed;
    public float timer;
    public float TrackDistance = 17f;   //怪物开始追踪的距离
    // Use this for initialization
    void Start () {
        //速度设为1.5和2之间的随机数
        speed = Random.Range(1.5f,2f);
        // Attack distance is rolled once per monster, anywhere from 1.2 to 1.5.
        attackDistance = Random.Range(1.2f,1.5f);
        // Needs an object tagged Player in the scene when this starts; its transform is cached
        // here and read every frame.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        animator = GetComponent<Animator>();
	}
	/// <summary>
	/// 小怪追踪玩家
	/// </summary>
	void Update () {
        Vector3 playerForTrack = player.position;
        // Setting y this way means only the x and z gaps count, so a player standing above the
        // monster still reads as close.
        playerForTrack.y = transform.position.y;
        float distance = Vector3.Distance(playerForTrack, transform.position);
        //如果怪物和玩家的距离小于一定距离
        if (distance<TrackDistance)
        {
            //如果人物的位置比怪物的位置更靠右（怪物位置是在左，人物的位置在右），那么就向右边走
            if (transform.position.x<=playerForTrack.x)
            {
                // Equal x counts as the right side. Example: a monster at x 10, a player at x 14
                // and an attack distance of 1.3 give a distance of 4, so the monster walks right
                // by speed times frame time.
                if (distance <= attackDistance)
                {
                    animator.SetBool("IsLeftAttack", false);
                    animator.SetBool("IsLeftWalk", false);
                    animator.SetBool("IsRightLeft", false);
                    animator.SetBool("IsRightWalk", false);
                    animator.SetBool("IsRightAttack", true);
                }
                else
                {
                    animator.SetBool("IsLeftWalk", false);
                    animator.SetBool("IsLeftAttack", false);
                    animator.SetBool("IsRightLeft", false);
                    animator.SetBool("IsRightWalk", true);
                    animator.SetBool("IsRightAttack", false);
                    transform.position = transform.position+new Vector3(speed*Time.deltaTime,0f,0f);
                }
            }
            else//如果人物的位置比怪物的位置更靠左（怪物位置是在右，人物的位置在左），那么就向左边走
            {
                if (distance <= attackDistance)
                {
                    animator.SetBool("IsRightAttack", false);
                    animator.SetBool("IsRightWalk", false);
                    animator.SetBool("IsRightLeft", true);
                    animator.SetBool("IsLeftWalk", false);
                    animator.SetBool("IsLeftAttack", true);
                }
                else
                {
                    animator.SetBool("IsRightWalk", false);
                    animator.SetBool("IsRightAttack", false);
                    animator.SetBool("IsRightLeft", true);
                    animator.SetBool("IsLeftWalk", true);
                    animator.SetBool("IsLeftAttack", false);
                    transform.position = transform.position - new Vector3(speed * Time.deltaTime, 0f, 0f);
                }
            }
        } 
        else
        {
            // Out of tracking range the monster stands still, so no walk or attack pose stays on.
            animator.SetBool("IsLeftWalk", false);
            animator.SetBool("IsRightWalk", false);
            animator.SetBool("IsLeftAttack", false);
            animator.SetBool("IsRightAttack", false);
        }
    }

}
