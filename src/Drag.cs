/*
 * Turns pointer input on a UI element into player actions: a tap calls Attack, and a swipe calls
 * one of four skills by direction. Pointer down records the start position and arms both flags.
 * OnDrag adds up time while the pointer moves, and Update fires the swipe once 0.1 seconds of drag
 * time has built up.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Drag : MonoBehaviour,IPointerDownHandler,IDragHandler,IPointerClickHandler {
    private PlayerController pc;
    public Direct dir = Direct.none;

    private Vector3 oldPos = Vector3.zero;
    private Vector3 newPos = Vector3.zero;
    private Vector3 devPos = Vector3.zero;

    private bool isDrag = false;
    private bool canAttack = false;

    float time = 0;

    void Awake()
    {
        pc = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
    }

    void Update()
    {
        // The dominant axis of the move since pointer down wins, and equal sizes fall to the
        // horizontal branch. Example: a move of (30, -80) picks down and Skill4.
        if (time >= 0.1f)
        {
            newPos = Input.mousePosition;
            devPos = newPos - oldPos;
            if (Mathf.Abs(devPos.y) > Mathf.Abs(devPos.x))
            {
                if (devPos.y > 0)
                {
                    dir = Direct.up;
                    pc.Skill1();
                }
                else
                {
                    dir = Direct.down;
                    pc.Skill4();
                }
            }
            else
            {
                if (devPos.x > 0)
                {
                    dir = Direct.right;
                    pc.Skill2();
                }
                else
                {
                    dir = Direct.left;
                    pc.Skill3();
                }
            }
            isDrag = false;
            // With canAttack cleared, a click that arrives after a swipe has fired does not also
            // attack.
            canAttack = false;
            oldPos = Vector3.zero;
            newPos = Vector3.zero;
            time = 0;
        }        
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isDrag)
        {
            time += Time.deltaTime;
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (canAttack)
        {
            pc.Attack();
            dir = Direct.none;
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        oldPos = Input.mousePosition;
        canAttack = true;
        isDrag = true;
        time = 0;
    }
}
