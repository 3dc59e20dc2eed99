/*
 * Turns pointer down and up on a UI element into public flags, with pressType choosing which flag
 * this instance drives. Each flag is true only between press and release.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class GetTouch : MonoBehaviour,IPointerUpHandler,IPointerDownHandler
{
    //按键类型
    public string pressType;

    public bool onAttack;
    public bool onJump;
    public bool onDash;

    public bool onCatch;

    public int jumpTime;
    public void OnPointerDown(PointerEventData eventData)
    {
        if (pressType == "Attack")
        {
            onAttack = true;

        }
        else if (pressType == "Jump")
        {
            // A second press while Jump is held is ignored, so within this class jumpTime is 1
            // during a press and 0 after release.
            if (!onJump)
            {
                onJump = true;
                jumpTime++;
            }
        }
        else if (pressType == "Dash")
        {
            onDash = true;
        }
        else if (pressType == "Catch")
        {
            onCatch=true;
        }
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (pressType == "Attack")
        {
            onAttack=false;
        }
        else if (pressType == "Jump")
        {
            jumpTime = 0;
            onJump=false;
            print("松开跳跃键");
        }
        else if (pressType=="Dash")
        {
            onDash=false;
        }
        else if(pressType=="Catch")
        {
            onCatch=false;
        }
    }
}
