/*
 * Turns a drag on a UI element into steady left or right running of the PlayerController. The
 * press stores the pointer position and the drag sets a flag. Update then compares the current
 * pointer with the press point to pick a direction and calls the matching run method. Ending the
 * drag resets the state and stops the run.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public enum MoveDirect
{
    none,
    left,
    right
}
public class MoveDrag : MonoBehaviour, IPointerDownHandler, IDragHandler, IEndDragHandler {
    private Vector2 oldPos = Vector2.zero;
    private Vector2 newPos=Vector2.zero;
    private Vector2 offsetPos=Vector2.zero;
    private float widthScale;
    private PlayerController pc;
    private bool isDrag;
    private MoveDirect dir;
    void Awake()
    {
        pc = GameObject.FindWithTag("Player").GetComponent<PlayerController>();
        widthScale = 1280 / Screen.width;
    }
    void Update()
    {
        // Uses the direction chosen in the previous frame, so running begins one frame after the
        // drag starts.
        switch(dir)
        {
            case MoveDirect.left:
                pc.LeftRun();
                break;
            case MoveDirect.right:
                pc.RightRun();
                break;
            default:
                break;
        }
        if (isDrag)
        {
            newPos = Input.mousePosition;
            offsetPos = newPos-oldPos;            
            // A pointer exactly at the press x counts as left.
            if (offsetPos.x > 0)
            {
                dir = MoveDirect.right;
            }
            else
            {
                dir = MoveDirect.left;
                
            }
        }
    }
    public void OnDrag(PointerEventData eventData)
    {
        isDrag = true;
    }
    
    public void OnEndDrag(PointerEventData eventData)
    {
        oldPos = Vector2.zero;
        newPos = Vector2.zero;
        dir = MoveDirect.none;
        pc.StopRun();
        isDrag = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        
        oldPos = Input.mousePosition;
    }
}
