/*
 * Holds one OffsetTarget per body part, plus extra hand entries, on a GameObject; Target_trick
 * reads the position and rotation offsets from it.
 */
using UnityEngine;

[System.Serializable]
public class TargetOffsets : MonoBehaviour
{
    public OffsetTarget rightHand;
    public OffsetTarget leftHand;
    public OffsetTarget rightFoot;
    public OffsetTarget leftFoot;
    public OffsetTarget pelvis;
    public OffsetTarget spine;
    public OffsetTarget head;

    [Space(20)]
    public OffsetTarget handDef;
    public OffsetTarget handAir;
    public OffsetTarget handTobogann;
}
