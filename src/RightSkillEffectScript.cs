using UnityEngine;

public class RightSkillEffectScript : MonoBehaviour {

	//X轴移动速度
	private float speed = 0;
    
	void Awake()
	{
		// The effect lives 0.6 seconds while it speeds up.
		Destroy(gameObject, 0.6f);
	}

	// Update is called once per frame
	void Update ()
	{
		//特效增加速度
		speed += Time.deltaTime * 50;
		//判断左边还是右边
		if(transform.eulerAngles.y > 170)
		{
			// A y-rotation above 170 degrees is treated as facing left.
			transform.Translate(-transform.right * Time.deltaTime * speed);
		}
		else
		{
			transform.Translate(transform.right * Time.deltaTime * speed);
		}
	}
}
