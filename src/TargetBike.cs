using UnityEngine;

/// <summary>
/// Follows the bike: copies cont.rbody's world position and rotation every frame.
/// </summary>
[System.Serializable]
public class TargetBike : MonoBehaviour
{
    public ControllerStates cont;
    // Use this for initialization
    public virtual void Start() => cont=(ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");

    // Update is called once per frame
    public virtual void Update()
    {
        gameObject.transform.position = cont.rbody.position;
        gameObject.transform.rotation = cont.rbody.rotation;
    }
}
