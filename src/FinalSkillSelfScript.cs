/*
 * Skill effect that removes itself after 2.5 seconds; while Index is 1 it keeps its own y and z
 * but follows the Player-tagged object's x each frame.
 */
using UnityEngine;

public class FinalSkillSelfScript : MonoBehaviour {

	//特效位置的阶段
	public int Index = 0;

	private GameObject player;
	private Vector3 pos = Vector3.zero;

	void Awake()
	{
		Destroy(gameObject,2.5f);

        //寻找玩家
        player = GameObject.FindWithTag("Player");
		pos = this.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
        //如果第一段区域 调整X轴
		if(Index == 1)
		{
            pos = this.transform.position;
            pos.x = player.transform.position.x;
            this.transform.position = pos;
        }
	
	}
}
