/*
 * Eases game time toward 0.9 while both of the controller's ground flags are false, and back
 * toward 1 once FGround is set. It also reports whether any spin counter is above zero.
 */
using UnityEngine;

[System.Serializable]
public class TimeManager : MonoBehaviour
{
    public ControllerStates cont;
    private CheckAngleSpin spin;
    public virtual void Start() => spin = (CheckAngleSpin)GameObject.FindWithTag("GUI").GetComponent("CheckAngleSpin");
    public virtual void Update()
    {
        // With only RGround set, the time scale is left where it is.
        if (!cont.FGround && !cont.RGround)
            Time.timeScale = Mathf.MoveTowards(Time.timeScale, 0.9f, 5f * Time.deltaTime);
        else if (cont.FGround)
            Time.timeScale = Mathf.MoveTowards(Time.timeScale, 1, 5f * Time.deltaTime);
    }

    public virtual bool CheckSpin() => spin.value360 > 0 || spin.valueOpo360 > 0 || spin.valueFlip > 0 || spin.valueFront > 0;
}
