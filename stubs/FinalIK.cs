// Stand-in for a character IK asset (RootMotion.FinalIK, not the asset): the biped solvers hold the
// targets and weights that the scripts set; nothing is solved.
using UnityEngine;

namespace RootMotion.FinalIK
{
    public class IKSolverTrigonometric
    {
        public Vector3 IKPosition;
        public float IKPositionWeight;
        public Quaternion IKRotation = Quaternion.identity;
        public float IKRotationWeight;
        public Transform target;
        public Transform bendGoal;
    }

    public class IKSolverLimb : IKSolverTrigonometric
    {
        public enum BendModifier { Animation, Target, Parent, Arm, Goal }

        public BendModifier bendModifier;
    }

    public class IKSolverLookAt
    {
        public Vector3 IKPosition;
        public float IKPositionWeight;
    }

    public class IKSolverFABRIK
    {
        public Vector3 IKPosition;
        public float IKPositionWeight;
    }

    public class Constraints
    {
        public Vector3 position;
        public Vector3 rotation;
        public float positionWeight;
        public float rotationWeight;
    }

    public class BipedIKSolvers
    {
        public IKSolverLimb leftFoot = new IKSolverLimb();
        public IKSolverLimb rightFoot = new IKSolverLimb();
        public IKSolverLimb leftHand = new IKSolverLimb();
        public IKSolverLimb rightHand = new IKSolverLimb();
        public IKSolverFABRIK spine = new IKSolverFABRIK();
        public IKSolverLookAt lookAt = new IKSolverLookAt();
        public Constraints pelvis = new Constraints();
    }

    /// <summary>
    /// In this stub BipedIK only holds its solvers and never moves any bone, unlike FinalIK's
    /// BipedIK, which solves its limbs, spine and look-at every frame.
    /// </summary>
    public class BipedIK : MonoBehaviour
    {
        public BipedIKSolvers solvers = new BipedIKSolvers();
    }
}
