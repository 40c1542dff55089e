/*
 * Moves a monster along x toward the player and sets its walk or attack animation flags each
 * frame. Start gives each monster a random speed and reach and finds the object tagged "Player".
 * Update then compares the flattened distance with TrackDistance and attackDistance to choose
 * between chasing, attacking and standing still.
 */
using UnityEngine;

public class MonsterScript : MonoBehaviour {
    private Animator animator;
    private Transform player;

    public float attackDistance;
    public float speed;
    public float TrackDistance = 17;
    public float timer;
	// Use this for initialization
	void Start ()
    {
        // Each monster gets its own values: speed 1.5 to 2.0 units per second, attack reach 3 to 4
        // units.
        speed = Random.Range(1.5f, 2.0f);
        attackDistance = Random.Range(3.0f, 4.0f);

        // An object tagged "Player" must exist when Start runs.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        animator = GetComponent<Animator>();
	}

    // Update is called once per frame
    void Update()
    {
        Vector3 target = player.position;
        // Ignores the height difference, though any z offset still counts in the distance.
        target.y = transform.position.y;
        float distance = Vector3.Distance(target, transform.position);


        if (distance < TrackDistance)//当玩家与怪物的距离小于17的时候就追踪
        {
            // A player to the right, or level in x, means the monster faces right; otherwise it
            // faces left.
            if (transform.position.x <= target.x)
            {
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
                    // Moves only along x, scaled by frame time; for example, speed 1.8 at 60 fps
                    // moves 0.03 units per frame.
                    transform.position += new Vector3(speed * Time.deltaTime, 0, 0);

                }

            }
            else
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
                    transform.position -= new Vector3(speed * Time.deltaTime, 0, 0);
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
            return;
        }

    }
}
