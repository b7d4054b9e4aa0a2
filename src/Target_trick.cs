/*
 * Drives a FinalIK BipedIK rig toward a set of target transforms, with one method per body part,
 * all called once per frame through play. Each part keeps a small state in targetState and the
 * last target name in b, both indexed the same way: 0 right hand, 1 left hand, 2 right foot, 3
 * left foot, 4 pelvis, 5 spine, 6 head. The first call for a new target zeroes that solver's
 * weights, and later calls ease them toward 1 by s per second. Offsets for the feet, pelvis, spine
 * and head come from a TargetOffsets component fetched on first use from the IK object.
 */
using UnityEngine;

[System.Serializable]
public class Target_trick
{
    public RootMotion.FinalIK.BipedIK IK;
    /// <summary>
    /// Filled in by SetOffsetsScript on first use if left empty.
    /// </summary>
    public TargetOffsets offset;

    public float speed;
    public float energy;

    public Transform R_hand;
    public Transform L_hand;
    public Transform R_leg;
    public Transform L_leg;
    public Transform head;
    public Transform spine;
    public Transform pelvis;
    public Transform[] ad;

    /// <summary>
    /// 0 means the part's next call resets its weights to zero; 1 means it is blending toward its
    /// target.
    /// </summary>
    private int[] targetState = new int[7];
    /// <summary>
    /// Name of the last target seen for each part. A different name while blending restarts the
    /// blend from zero, and because targets are compared by name, two transforms with the same name
    /// count as one target.
    /// </summary>
    public string[] b = new string[] {string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};

    /// <summary>
    /// s is the blend rate in weight per second and bend picks the hand bend modifier. The head is
    /// driven only when head_target is true; otherwise its look-at weight stays where it was.
    /// </summary>
    public virtual void play(bool head_target, double s, int bend)
    {
        bool active = true;
        R_H(R_hand, s, bend);
        L_H(L_hand, s, bend);
        R_F(R_leg, s);
        L_F(L_leg, s);
        PELVIS(pelvis, s);
        SPINE(spine, s);

        if (head_target == active)
            HEAD(head, s);
    }

    public virtual void R_H(Transform pos, double s, int bend)
    {
        // A new target name re-arms the reset, so the weight drops to 0 for one call and then
        // blends in again.
        if (b[0] != pos.name && targetState[0] == 1) targetState[0] = 0;
        b[0] = pos.name;

        // Adds a HandOffsetLeft to the target unless the target or its parent already has one.
        if (!pos.GetComponent(typeof(HandOffsetLeft)) && !pos.parent.GetComponent(typeof(HandOffsetLeft)))
            pos.gameObject.AddComponent(typeof(HandOffsetLeft));

        if (!offset) SetOffsetsScript();

        // First call after a reset: zero the weights now and start blending on the next call.
        if (targetState[0] == 0)
        {
            IK.solvers.rightHand.IKPositionWeight = 0;
            IK.solvers.rightHand.IKRotationWeight = 0;
            targetState[0] = 1;
        }
        else
        {
            IK.solvers.rightHand.target = pos;
            // Below 0.4 the weights rise by s * deltaTime per call, and at 0.4 or more they jump
            // straight to 1. For example, with s = 2 and deltaTime = 0.02 the step is 0.04, so ten
            // calls reach 0.4 and the next call sets 1.
            if (!(IK.solvers.rightHand.IKPositionWeight >= 0.4f))
            {
                IK.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards(IK.solvers.rightHand.IKPositionWeight, 1, (float)(1 * s * Time.deltaTime));
                IK.solvers.rightHand.IKRotationWeight = Mathf.MoveTowards(IK.solvers.rightHand.IKRotationWeight, 1, (float)(1 * s * Time.deltaTime));
            }
            else
            {
                IK.solvers.rightHand.IKPositionWeight = 1;
                IK.solvers.rightHand.IKRotationWeight = 1;
            }
        }

        // Values 1 to 4 choose the bend modifier; any other value leaves the current one
        // unchanged.
        if (bend == 1) IK.solvers.rightHand.bendModifier = RootMotion.FinalIK.IKSolverLimb.BendModifier.Target;
        else if (bend == 2) IK.solvers.rightHand.bendModifier = RootMotion.FinalIK.IKSolverLimb.BendModifier.Arm;
        else if (bend == 3) IK.solvers.rightHand.bendModifier = RootMotion.FinalIK.IKSolverLimb.BendModifier.Parent;
        else if (bend == 4) IK.solvers.rightHand.bendModifier = RootMotion.FinalIK.IKSolverLimb.BendModifier.Goal;
    }

    public virtual void L_H(Transform pos, double s, int bend)
    {
        // Same name check and reset as the right hand, on slot 1.
        if (b[1] != pos.name && targetState[1] == 1) targetState[1] = 0;
        b[1] = pos.name;

        if (!pos.GetComponent(typeof(HandOffsetLeft)) && !pos.parent.GetComponent(typeof(HandOffsetLeft)))
            pos.gameObject.AddComponent(typeof(HandOffsetLeft));

        if (!offset) SetOffsetsScript();

        if (targetState[1] == 0)
        {
            IK.solvers.leftHand.IKPositionWeight = 0;
            IK.solvers.leftHand.IKRotationWeight = 0;
            targetState[1] = 1;
        }
        else
        {
            IK.solvers.leftHand.target = pos;
            // Same 0.4 snap threshold as the right hand.
            if (!(IK.solvers.leftHand.IKPositionWeight >= 0.4f))
            {
                IK.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards(IK.solvers.leftHand.IKPositionWeight, 1, (float)(1 * s * Time.deltaTime));
                IK.solvers.leftHand.IKRotationWeight = Mathf.MoveTowards(IK.solvers.leftHand.IKRotationWeight, 1, (float)(1 * s * Time.deltaTime));
            }
            else
            {
                IK.solvers.leftHand.IKPositionWeight = 1;
                IK.solvers.leftHand.IKRotationWeight = 1;
            }
        }

        if (bend == 1) IK.solvers.leftHand.bendModifier = RootMotion.FinalIK.IKSolverLimb.BendModifier.Target;
        else if (bend == 2) IK.solvers.leftHand.bendModifier = RootMotion.FinalIK.IKSolverLimb.BendModifier.Arm;
        else if (bend == 3) IK.solvers.leftHand.bendModifier = RootMotion.FinalIK.IKSolverLimb.BendModifier.Parent;
        else if (bend == 4) IK.solvers.leftHand.bendModifier = RootMotion.FinalIK.IKSolverLimb.BendModifier.Goal;
    }

    public virtual void R_F(Transform pos, double s)
    {
        if (b[2] != pos.name && targetState[2] == 1) targetState[2] = 0;
        b[2] = pos.name;

        if (!offset) SetOffsetsScript();

        if (targetState[2] == 0)
        {
            IK.solvers.rightFoot.IKPositionWeight = 0;
            IK.solvers.rightFoot.IKRotationWeight = 0;
            targetState[2] = 1;
        }
        else
        {
            // The feet get a world position and rotation instead of a target transform, so the
            // offsets from TargetOffsets are added on every call.
            IK.solvers.rightFoot.IKPosition = pos.position + offset.rightFoot.posOffset;
            // Adds the offset to each Euler angle of the target, then builds a rotation from the
            // sums.
            IK.solvers.rightFoot.IKRotation = UnityEngine.Quaternion.Euler(pos.rotation.eulerAngles.x + offset.rightFoot.rotOffset.x, pos.rotation.eulerAngles.y + offset.rightFoot.rotOffset.y, pos.rotation.eulerAngles.z + offset.rightFoot.rotOffset.z);
            // The feet have no snap threshold, so the weights rise linearly to 1; at a step of
            // 0.04 that takes 25 calls.
            IK.solvers.rightFoot.IKPositionWeight = Mathf.MoveTowards(IK.solvers.rightFoot.IKPositionWeight, 1, (float)(1 * s * Time.deltaTime));
            IK.solvers.rightFoot.IKRotationWeight = Mathf.MoveTowards(IK.solvers.rightFoot.IKRotationWeight, 1, (float)(1 * s * Time.deltaTime));
        }
    }

    public virtual void L_F(Transform pos, double s)
    {
        if (b[3] != pos.name && targetState[3] == 1) targetState[3] = 0;
        b[3] = pos.name;

        if (!offset) SetOffsetsScript();

        if (targetState[3] == 0)
        {
            IK.solvers.leftFoot.IKPositionWeight = 0;
            IK.solvers.leftFoot.IKRotationWeight = 0;
            targetState[3] = 1;
        }
        else
        {
            IK.solvers.leftFoot.IKPosition = pos.position + offset.leftFoot.posOffset;
            IK.solvers.leftFoot.IKRotation = UnityEngine.Quaternion.Euler(pos.rotation.eulerAngles.x + offset.leftFoot.rotOffset.x, pos.rotation.eulerAngles.y + offset.leftFoot.rotOffset.y, pos.rotation.eulerAngles.z + offset.leftFoot.rotOffset.z);
            IK.solvers.leftFoot.IKPositionWeight = Mathf.MoveTowards(IK.solvers.leftFoot.IKPositionWeight, 1, (float)(1 * s * Time.deltaTime));
            IK.solvers.leftFoot.IKRotationWeight = Mathf.MoveTowards(IK.solvers.leftFoot.IKRotationWeight, 1, (float)(1 * s * Time.deltaTime));
        }
    }

    public virtual void PELVIS(Transform pos, double s)
    {
        if (b[4] != pos.name && targetState[4] == 1) targetState[4] = 0;
        b[4] = pos.name;

        if (!offset) SetOffsetsScript();

        if (targetState[4] == 0)
        {
            IK.solvers.pelvis.positionWeight = 0;
            IK.solvers.pelvis.rotationWeight = 0;
            targetState[4] = 1;
        }
        else
        {
            // The pelvis takes the target position unchanged; only the rotation offset is applied,
            // added to the Euler angles.
            IK.solvers.pelvis.position = pos.position;
            IK.solvers.pelvis.rotation = new Vector3(pos.rotation.eulerAngles.x, pos.rotation.eulerAngles.y, pos.rotation.eulerAngles.z) + offset.pelvis.rotOffset;
            IK.solvers.pelvis.positionWeight = Mathf.MoveTowards(IK.solvers.pelvis.positionWeight, 1, (float)(1 * s * Time.deltaTime));
            IK.solvers.pelvis.rotationWeight = Mathf.MoveTowards(IK.solvers.pelvis.rotationWeight, 1, (float)(1 * s * Time.deltaTime));
        }
    }

    public virtual void SPINE(Transform pos, double s)
    {
        if (b[5] != pos.name && targetState[5] == 1) targetState[5] = 0;
        b[5] = pos.name;

        if (!offset) SetOffsetsScript();

        // The spine has only a position weight to reset and blend.
        if (targetState[5] == 0)
        {
            IK.solvers.spine.IKPositionWeight = 0;
            targetState[5] = 1;
        }
        else
        {
            IK.solvers.spine.IKPosition = pos.position + offset.spine.posOffset;
            IK.solvers.spine.IKPositionWeight = Mathf.MoveTowards(IK.solvers.spine.IKPositionWeight, 1, (float)(s * Time.deltaTime));
        }
    }

    public virtual void HEAD(Transform pos, double s)
    {
        if (b[6] != pos.name && targetState[6] == 1) targetState[6] = 0;
        b[6] = pos.name;

        if (!offset) SetOffsetsScript();

        // The head drives the look-at solver and has no rotation weight.
        if (targetState[6] == 0)
        {
            IK.solvers.lookAt.IKPositionWeight = 0;
            targetState[6] = 1;
        }
        else if (targetState[6] == 1)
        {
            // Looks at the target position shifted by the head offset.
            IK.solvers.lookAt.IKPosition = pos.position + offset.head.posOffset;
            IK.solvers.lookAt.IKPositionWeight = Mathf.MoveTowards(IK.solvers.lookAt.IKPositionWeight, 1, (float)(1 * s * Time.deltaTime));
        }
    }

    /// <summary>
    /// With every stored name cleared, the next call for each part sees a different name, so any
    /// part that is blending resets to zero weight and fades back in.
    /// </summary>
    public virtual void nullB()
    {
        b[0] = string.Empty;
        b[1] = string.Empty;
        b[2] = string.Empty;
        b[3] = string.Empty;
        b[4] = string.Empty;
        b[5] = string.Empty;
        b[6] = string.Empty;
    }

    public virtual void SetOffsetsScript()
    {
        // Looks up TargetOffsets on the IK's GameObject; when IK is unset nothing happens and
        // offset stays empty.
        if (IK) offset = (TargetOffsets)IK.GetComponent("TargetOffsets");
    }
}
