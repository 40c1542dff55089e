/*
 * Handles a gold pickup that falls until it hits the ground and then becomes a trigger. When the
 * player touches it, it adds a random amount to the fight's gold, spawns a coin effect plus digit
 * prefabs showing the amount, and destroys itself. The collision and trigger handlers give the
 * same award, so pickup works both before and after landing.
 */
using UnityEngine;

public class Gold : MonoBehaviour {
    public GameObject GoldPre;
    /// <summary>
    /// Digit prefabs, indexed 0 to 9 by the digit they show.
    /// </summary>
    public GameObject[] Points;
    private int Golds;
    // Use this for initialization
    void Start () {
		
	}
	
    void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "Ground")
        {
            //碰到地面之后禁止重力效应，调小盒子碰撞器
            GetComponent<Rigidbody>().useGravity = false;
            BoxCollider temp = GetComponent<BoxCollider>();
            temp.size = new Vector3(5, 5, 0.2f);
            // After landing, the collider no longer blocks, so later player contact arrives
            // through OnTriggerEnter.
            temp.isTrigger = true;
            
            
        }
        //当主角碰到金币的时候开始给主角增加金币，减少金币
        if (collision.collider.tag == "Player")
        {
            
            //获得金币的值
            Golds = Random.Range(5, 20);
            FightGlobel.GetGold += Golds;
            //直接和Prefab上面传过来的对象进行对比
            //只有一个数字
            if (Golds < 10)
            {
                Instantiate(GoldPre, this.transform.position, Quaternion.identity);
                Instantiate(Points[Golds], this.transform.position + new Vector3(0.5f, 0, 0), Quaternion.identity);
            }
            //有两个数字
            else
            {
                Instantiate(GoldPre, this.transform.position, Quaternion.identity);
                // The tens digit sits at +0.5 and the ones digit at +0.8. Example: 14 spawns
                // Points[1] and then Points[4].
                Instantiate(Points[Golds / 10], this.transform.position + new Vector3(0.5f, 0, 0), Quaternion.identity);
                Instantiate(Points[Golds % 10], this.transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);
                
            }
            Destroy(this.gameObject);

        }
    }
    //当碰到角色的时候减少金币，生成飘金币的预设体，然后销毁自己本身
    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Player")
        {
            //获得金币的值
            Golds = Random.Range(5, 20);
            FightGlobel.GetGold += Golds;
            //直接和Prefab上面传过来的对象进行对比
            //只有一个数字
            if (Golds < 10)
            {
                Instantiate(GoldPre, this.transform.position, Quaternion.identity);
                Instantiate(Points[Golds], this.transform.position + new Vector3(0.5f, 0, 0), Quaternion.identity);
            }
            //有两个数字
            else
            {
                Instantiate(GoldPre, this.transform.position, Quaternion.identity);
                Instantiate(Points[Golds / 10], this.transform.position + new Vector3(0.5f, 0, 0), Quaternion.identity);
                Instantiate(Points[Golds % 10], this.transform.position + new Vector3(0.8f, 0, 0), Quaternion.identity);

            }
            Destroy(this.gameObject);
        }
    }
}
