/*
 * Turns a bike body while it is airborne during a trick, driven by the trick code, the remaining
 * spin angles and a per-frame parsed pose, all read from the shared ControllerStates. Update picks
 * one of four routines by num_spin. Each routine copies the parsed bike rotation into
 * testTransform, adds an accumulated spin angle to one of its axes, and eases cont.rbody toward
 * it. A frame with trigger equal to 1 resets the per-trick fields, so the next trick starts from
 * rest and pays its energy cost once. When num_spin is below 10 in the air, spin_axis is instead
 * eased toward angle_landing.
 */
using UnityEngine;

[System.Serializable]
public class Spin : MonoBehaviour
{
    /// <summary>
    /// Shared controller state. This component reads the trick code, ground flags and frame index
    /// from it, and writes back angle_spin_h, angle_spin_v and cont.E.difEnergy.
    /// </summary>
    public ControllerStates cont;
    /// <summary>
    /// Pivot transform that receives the landing-angle alignment, any leftover horizontal spin, and
    /// the per-frame yaw step in VERTICAL.
    /// </summary>
    public Transform spin_axis;
    /// <summary>
    /// Only element 0 is read, as the pivot point for VERTICAL's RotateAround, so the array must be
    /// non-empty when a vertical trick runs.
    /// </summary>
    public Transform[] flip_axis;
    public Transform[] front_axis;
    public Transform[] fletspin_axis;

    /// <summary>
    /// True when cont.Wrap was false at Start. Gates the alignment of spin_axis toward
    /// angle_landing in Update and HORIZONTAL.
    /// </summary>
    public bool vkat;

    private float start_rotation;
    private float def_angle;
    private float speed;
    private bool cork;
    /// <summary>
    /// flatSpeed is the ramped per-frame spin step for FLATSPIN and CORK. It is taken from
    /// angle_spin_h once per Update and is not scaled by Time.deltaTime.
    /// </summary>
    private float flatSpeed, difFlat = 0.008f, speedBack;
    /// <summary>
    /// Frame index seen by the previous VERTICAL call. Because it starts at 9, the first call
    /// rotates spin_axis unless currentFrame is already 9.
    /// </summary>
    private int lastFrame = 9;

    /// <summary>
    /// Set once the current trick's energy cost has been taken from cont.E.difEnergy, so the cost
    /// is charged on one frame only. Cleared on a trigger frame.
    /// </summary>
    public bool firstUpdate;

    /// <summary>
    /// Scratch transform, rebuilt each frame from the parsed bike rotation plus the spin offsets.
    /// cont.rbody is eased toward its local rotation.
    /// </summary>
    public Transform testTransform;
    /// <summary>
    /// Spin accumulated since the last trigger frame. It is added to or subtracted from one Euler
    /// axis of testTransform, on top of the parsed pose.
    /// </summary>
    private float defSpinAngle;

    private float speedRotFlat, flatTwo;
    // Use this for initialization
    public virtual void Start()
    {
        // vkat is fixed here from cont.Wrap, so later changes to Wrap do not reach it. VERTICAL
        // reads Wrap directly instead.
        if (cont.Wrap)
            vkat = false;
        else
            vkat = true;
    }
    /// <summary>
    /// Runs the trick for the current num_spin only while neither ground flag is set, num_spin is
    /// non-zero, trigger is not 1 and cont.START is true. A trigger frame resets the per-trick
    /// state instead.
    /// </summary>
    public virtual void Update()
    {
        
        if (!cont.RGround && !cont.FGround && cont.num_spin != 0 && cont.trigger != 1 && cont.START)
        {
            

            if (cont.num_spin == 10 || cont.num_spin == 11 || cont.num_spin == 100 || cont.num_spin == 110)
            {
                VERTICAL();

                // Without this guard the energy cost would be subtracted on every frame of the
                // trick rather than once.
                if (!firstUpdate)
                {
                    // The three-digit codes cost 1.5 times the two-digit ones. With backFlipEnergy
                    // 20, code 10 takes 20 from difEnergy and code 100 takes 30.
                    if (cont.num_spin == 10)
                        cont.E.difEnergy = cont.E.difEnergy - cont.tr.backFlipEnergy;
                    else if (cont.num_spin == 11)
                        cont.E.difEnergy = cont.E.difEnergy - cont.tr.frontFlipEnergy;
                    else if (cont.num_spin == 110)
                        cont.E.difEnergy = cont.E.difEnergy - cont.tr.frontFlipEnergy * 1.5f;
                    else if (cont.num_spin == 100)
                        cont.E.difEnergy = cont.E.difEnergy - cont.tr.backFlipEnergy * 1.5f;



                    firstUpdate = true;
                }
            }
            else if (cont.num_spin == 14)
            {
                FLATSPIN();

                if (!firstUpdate)
                {
                    firstUpdate = true;

                    cont.E.difEnergy = cont.E.difEnergy - cont.tr.flatSpinEnergy;
                }
            }
            else if (cont.num_spin == 15)
            {
                CORK();

                if (!firstUpdate)
                {
                    firstUpdate = true;

                    cont.E.difEnergy = cont.E.difEnergy - cont.tr.corkEnergy;
                }
            }
            else if (cont.num_spin == 12 || cont.num_spin == 13 || cont.num_spin == 130 || cont.num_spin == 120)
            {
                HORIZONTAL();

                // num_spin < 100 separates 12 and 13, which cost threeSixtyEnergy, from 120 and
                // 130, which cost 1.5 times it. For a cost of 20 that is 20 versus 30.
                if (!firstUpdate && cont.num_spin < 100)
                {
                    firstUpdate = true;

                    cont.E.difEnergy = cont.E.difEnergy - cont.tr.threeSixtyEnergy;
                }
                else if (!firstUpdate)
                {
                    firstUpdate = true;

                    cont.E.difEnergy = cont.E.difEnergy - (cont.tr.threeSixtyEnergy * 1.5f);
                }
            }
        }
        else if (cont.trigger == 1)
        {
            // Trigger frame: clear the ramp and accumulator fields so the next trick starts from
            // rest.
            start_rotation = gameObject.transform.rotation.eulerAngles.y;
            def_angle = cont.angle_spin_h;
            speed = 0; cork = false; flatSpeed = 0; difFlat = 0.008f; speedRotFlat = 0; flatTwo = 0;
            // Only FGround is checked here, so VERTICAL's own RGround guard decides whether it
            // acts. defSpinAngle is zeroed after the call, so only its effects on angle_spin_v,
            // testTransform and the body carry over.
            if (cont.num_spin == 10 && !cont.FGround) VERTICAL();

            defSpinAngle = 0;

            firstUpdate = false;
        }

        // Applies with num_spin below 10, including 0. With a transfer angle, X and Y step toward
        // their targets. Otherwise a Lerp with t = 0.001*(10 - distance_jump)*deltaTime*60 aligns
        // X to angle_landing and zeroes Z.
        if (!cont.RGround && !cont.FGround && cont.num_spin < 10 && cont.trigger != 1 && vkat)
            if (cont.transfer_angle != 0)
            {
                // The step is a fixed 0.1*(10 - distance_jump) degrees per frame, not scaled by
                // Time.deltaTime, so distance_jump 4 gives 0.6. X is written back first, and the Y
                // step then reads the updated rotation, so both changes are kept.
                float tempAngle = Mathf.MoveTowardsAngle(spin_axis.transform.localRotation.eulerAngles.x, cont.angle_landing, 0.1f * (10 - cont.distance_jump));
                Quaternion tempRot = spin_axis.transform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.x = tempAngle;
                tempRot.eulerAngles = tempVec;
                spin_axis.transform.localRotation = tempRot;
                
                float tempAngleY = Mathf.MoveTowardsAngle(spin_axis.transform.localRotation.eulerAngles.y, cont.transfer_angle, 0.1f * (10 - cont.distance_jump));
                Quaternion tempRotTwo = spin_axis.transform.localRotation;
                Vector3 tempVecTwo = tempRotTwo.eulerAngles;
                tempVecTwo.y = tempAngleY;
                tempRotTwo.eulerAngles = tempVecTwo;
                spin_axis.transform.localRotation = tempRotTwo;
            }
            else
                spin_axis.transform.localRotation = Quaternion.Lerp(spin_axis.transform.localRotation, Quaternion.Euler(cont.angle_landing, spin_axis.transform.localRotation.eulerAngles.y, 0), 0.001f * (10 - cont.distance_jump) * Time.deltaTime * 60);
    }

    /// <summary>
    /// Flat spin with tilt. flatSpeed ramps toward speed_spin_h and draws angle_spin_h down each
    /// frame. While more than 150 degrees remain, the spin goes on Y (angle_landing exactly 180.1f)
    /// or X, a Z tilt signed by standLeg is added, and the body takes that rotation. At 150 or
    /// below, the body only eases toward the parsed pose.
    /// </summary>
    public virtual void CORK()
    {
        // Copies the parsed rotation one Euler axis at a time. Each write re-reads eulerAngles, so
        // values come back in Unity's 0 to 360 form. currentFrame must be a valid index into
        // Parse.result.
        float tempAngleX = cont.Parse.result[cont.currentFrame].bikeRot.x;
        Quaternion tempRotX = testTransform.rotation;
        Vector3 tempVecX = tempRotX.eulerAngles;
        tempVecX.x = tempAngleX;
        tempRotX.eulerAngles = tempVecX;
        testTransform.rotation = tempRotX;

        float tempAngleY = cont.Parse.result[cont.currentFrame].bikeRot.y;
        Quaternion tempRotY = testTransform.rotation;
        Vector3 tempVecY = tempRotY.eulerAngles;
        tempVecY.y = tempAngleY;
        tempRotY.eulerAngles = tempVecY;
        testTransform.rotation = tempRotY;

        float tempAngleZ = cont.Parse.result[cont.currentFrame].bikeRot.z;
        Quaternion tempRotZ = testTransform.rotation;
        Vector3 tempVecZ = tempRotZ.eulerAngles;
        tempVecZ.z = tempAngleZ;
        tempRotZ.eulerAngles = tempVecZ;
        testTransform.rotation = tempRotZ;

        // The step scales with frame time. At 60 fps with distance_jump 4 it is 10*(1/60)*6 = 1
        // per frame, so a speed_spin_h of 10 is reached after 10 frames.
        flatSpeed = Mathf.MoveTowards(flatSpeed, cont.speed_spin_h, 10 * Time.deltaTime * (10 - cont.distance_jump));
        cont.angle_spin_h = cont.angle_spin_h - flatSpeed;

        // standLeg 1 tilts Z by -flatTwo before adding the spin. The other stance subtracts the
        // spin first and then adds +flatTwo.
        if (cont.standLeg == 1)
        {
            if (cont.angle_spin_h <= 150)
            {
                cont.rbody.transform.localRotation = Quaternion.Lerp(cont.rbody.transform.localRotation, testTransform.localRotation, Time.deltaTime * (10 - cont.distance_jump));
            }
            else
            {
                defSpinAngle += flatSpeed;
                // At 60 fps with distance_jump 4, t = 0.7*(1/60)*6 = 0.07, so flatTwo goes 0, 6.3,
                // 12.2 and on toward 90.
                flatTwo = Mathf.Lerp(flatTwo, 90, 0.7f * Time.deltaTime * (10 - cont.distance_jump));

                float tempCorkBack = testTransform.localRotation.eulerAngles.z - flatTwo;
                Quaternion temp = testTransform.localRotation;
                Vector3 tempBack = temp.eulerAngles;
                tempBack.z = tempCorkBack;
                temp.eulerAngles = tempBack;
                testTransform.localRotation = temp;

                // This is an exact float comparison: only 180.1f sends the spin to Y.
                if (cont.angle_landing == 180.1f)
                {
                    float tempCork = testTransform.localRotation.eulerAngles.y + defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.y = tempCork;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                else
                {
                    float tempCork = testTransform.localRotation.eulerAngles.x + defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.x = tempCork;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                // Slerp clamps t to 1, and 5 + (10 - distance_jump)*deltaTime is at least 5
                // whenever distance_jump is 10 or less. The body therefore takes testTransform's
                // rotation outright.
                cont.rbody.transform.localRotation = Quaternion.Slerp(cont.rbody.transform.localRotation, testTransform.localRotation, 5 + (10 - cont.distance_jump) * Time.deltaTime);
            }
        }
        else
        {
            if (cont.angle_spin_h <= 150)
            {
                cont.rbody.transform.localRotation = Quaternion.Lerp(cont.rbody.transform.localRotation, testTransform.localRotation, Time.deltaTime * (10 - cont.distance_jump));
            }
            else
            {
                defSpinAngle += flatSpeed;

                if (cont.angle_landing == 180.1f)
                {
                    float tempCork = testTransform.localRotation.eulerAngles.y - defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.y = tempCork;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                else
                {
                    float tempCork = testTransform.localRotation.eulerAngles.x - defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.x = tempCork;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }

                flatTwo = Mathf.Lerp(flatTwo, 90, 0.7f * Time.deltaTime * (10 - cont.distance_jump));

                float tempCorkBack = testTransform.localRotation.eulerAngles.z + flatTwo;
                Quaternion temp = testTransform.localRotation;
                Vector3 tempBack = temp.eulerAngles;
                tempBack.z = tempCorkBack;
                temp.eulerAngles = tempBack;
                testTransform.localRotation = temp;

                cont.rbody.transform.localRotation = Quaternion.Slerp(cont.rbody.transform.localRotation, testTransform.localRotation, 5 + (10 - cont.distance_jump) * Time.deltaTime);
            }
        }
    }

    /// <summary>
    /// While the remaining angle_spin_h exceeds speed_spin_h (or -speed_spin_h for 13 and 130),
    /// speed ramps and the accumulated spin goes onto testTransform: X for angle_landing 180.1f or
    /// 180.2f, Y otherwise. The remainder then goes onto spin_axis Y in one step.
    /// </summary>
    public virtual void HORIZONTAL()
    {
        float tempAngleX = cont.Parse.result[cont.currentFrame].bikeRot.x;
        Quaternion tempRotX = testTransform.rotation;
        Vector3 tempVecX = tempRotX.eulerAngles;
        tempVecX.x = tempAngleX;
        tempRotX.eulerAngles = tempVecX;
        testTransform.rotation = tempRotX;

        float tempAngleY = cont.Parse.result[cont.currentFrame].bikeRot.y;
        Quaternion tempRotY = testTransform.rotation;
        Vector3 tempVecY = tempRotY.eulerAngles;
        tempVecY.y = tempAngleY;
        tempRotY.eulerAngles = tempVecY;
        testTransform.rotation = tempRotY;

        float tempAngleZ = cont.Parse.result[cont.currentFrame].bikeRot.z;
        Quaternion tempRotZ = testTransform.rotation;
        Vector3 tempVecZ = tempRotZ.eulerAngles;
        tempVecZ.z = tempAngleZ;
        tempRotZ.eulerAngles = tempVecZ;
        testTransform.rotation = tempRotZ;

        if (cont.num_spin == 12 && cont.angle_spin_h > cont.speed_spin_h || cont.num_spin == 120 && cont.angle_spin_h > cont.speed_spin_h)
        {
            // The ramp rate is 0.5*(10 - distance_jump)*40 per second. distance_jump 4 gives 120,
            // so at 60 fps speed gains 2 per frame.
            speed = Mathf.MoveTowards(speed, cont.speed_spin_h, 0.5f * (10 - cont.distance_jump) * 40 * Time.deltaTime);
            // Scaling by deltaTime*60 keeps the turn per second constant. Speed 10 turns 10
            // degrees per frame at 60 fps and 20 at 30 fps.
            defSpinAngle += speed * Time.deltaTime * 60;
            if (cont.angle_landing == 180.1f)
            {
                float tempBackFlip = testTransform.localRotation.eulerAngles.x + defSpinAngle;
                Quaternion tempRot = testTransform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.x = tempBackFlip;
                tempRot.eulerAngles = tempVec;
                testTransform.localRotation = tempRot;
            }
            else if (cont.angle_landing == 180.2f)
            {
                float tempBackFlip = testTransform.localRotation.eulerAngles.x - defSpinAngle;
                Quaternion tempRot = testTransform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.x = tempBackFlip;
                tempRot.eulerAngles = tempVec;
                testTransform.localRotation = tempRot;
            }
            else
            {
                float tempFlip = testTransform.localRotation.eulerAngles.y + defSpinAngle;
                Quaternion tempRot = testTransform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.y = tempFlip;
                tempRot.eulerAngles = tempVec;
                testTransform.localRotation = tempRot;
            }
            cont.angle_spin_h = cont.angle_spin_h - speed * Time.deltaTime * 60;
        }
        else if (cont.num_spin == 13 && cont.angle_spin_h > -cont.speed_spin_h || cont.num_spin == 130 && cont.angle_spin_h > -cont.speed_spin_h)
        {
            // With a positive speed_spin_h, speed turns negative, so defSpinAngle -= speed grows
            // the accumulator. With 180.1f the X offset doubles it, and with 180.2f it is
            // subtracted once.
            speed = Mathf.MoveTowards(speed, -cont.speed_spin_h, 0.5f * (10 - cont.distance_jump) * 40 * Time.deltaTime);
            defSpinAngle -= speed * Time.deltaTime * 60;
            if (cont.angle_landing == 180.1f)
            {
                float tempFrontFlip = testTransform.localRotation.eulerAngles.x + (defSpinAngle * 2);
                Quaternion tempRot = testTransform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.x = tempFrontFlip;
                tempRot.eulerAngles = tempVec;
                testTransform.localRotation = tempRot;
            }
            else if (cont.angle_landing == 180.2f)
            {
                float tempFrontFlip = testTransform.localRotation.eulerAngles.x - (defSpinAngle * 1);
                Quaternion tempRot = testTransform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.x = tempFrontFlip;
                tempRot.eulerAngles = tempVec;
                testTransform.localRotation = tempRot;
            }
            else
            {
                float tempFlip = testTransform.localRotation.eulerAngles.y + defSpinAngle;
                Quaternion tempRot = testTransform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.y = tempFlip;
                tempRot.eulerAngles = tempVec;
                testTransform.localRotation = tempRot;
            }
            cont.angle_spin_h = cont.angle_spin_h - speed * Time.deltaTime * 60;
        }
        else if (cont.angle_spin_h != 0)
        {
            // Whatever angle_spin_h remains is put on spin_axis Y in a single frame, added for
            // 12/120 and subtracted otherwise, then zeroed so it is not applied again. With
            // speed_spin_h 10 and 4 left, Y gains 4.
            if (cont.num_spin == 12 || cont.num_spin == 120)
            {
                float tempAmmountSpin = spin_axis.transform.localRotation.eulerAngles.y + cont.angle_spin_h;
                Quaternion tempRot = spin_axis.transform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.y = tempAmmountSpin;
                tempRot.eulerAngles = tempVec;
                spin_axis.transform.localRotation = tempRot;
            }
            else
            {
                float tempAmmountSpin = spin_axis.transform.localRotation.eulerAngles.y - cont.angle_spin_h;
                Quaternion tempRot = spin_axis.transform.localRotation;
                Vector3 tempVec = tempRot.eulerAngles;
                tempVec.y = tempAmmountSpin;
                tempRot.eulerAngles = tempVec;
                spin_axis.transform.localRotation = tempRot;
            }
            cont.angle_spin_h = 0;
        }

        if (vkat)
        {
            float tempAngle = Mathf.MoveTowardsAngle(spin_axis.transform.localRotation.eulerAngles.x, cont.angle_landing, 0.2f * (10 - cont.distance_jump));
            Quaternion tempRot = spin_axis.transform.localRotation;
            Vector3 tempVec = tempRot.eulerAngles;
            tempVec.x = tempAngle;
            tempRot.eulerAngles = tempVec;
            spin_axis.transform.localRotation = tempRot;
        }

        // t = 15*deltaTime is about 0.25 at 60 fps, so the body covers a quarter of the gap to
        // testTransform each frame.
        cont.rbody.transform.localRotation = Quaternion.Lerp(cont.rbody.transform.localRotation, testTransform.localRotation, 15 * Time.deltaTime);
    }

    /// <summary>
    /// Vertical flip. When RGround is clear, it copies the parsed pose, moves angle_spin_v and
    /// defSpinAngle by speed_spin_v*deltaTime*60, applies the spin to Y or X by angle_landing, yaws
    /// spin_axis by the parsed Y change and lerps the body. Once angle_spin_v drops below 25 and
    /// Wrap is false, spin_axis X slides toward angle_landing.
    /// </summary>
    public virtual void VERTICAL()
    {
        // This guard keeps the call from the trigger branch idle while the rear ground flag is
        // set.
        if (!cont.RGround)
        {
            float tempAngleX = cont.Parse.result[cont.currentFrame].bikeRot.x;
            Quaternion tempRotX = testTransform.rotation;
            Vector3 tempVecX = tempRotX.eulerAngles;
            tempVecX.x = tempAngleX;
            tempRotX.eulerAngles = tempVecX;
            testTransform.rotation = tempRotX;

            float tempAngleY = cont.Parse.result[cont.currentFrame].bikeRot.y;
            Quaternion tempRotY = testTransform.rotation;
            Vector3 tempVecY = tempRotY.eulerAngles;
            tempVecY.y = tempAngleY;
            tempRotY.eulerAngles = tempVecY;
            testTransform.rotation = tempRotY;

            float tempAngleZ = cont.Parse.result[cont.currentFrame].bikeRot.z;
            Quaternion tempRotZ = testTransform.rotation;
            Vector3 tempVecZ = tempRotZ.eulerAngles;
            tempVecZ.z = tempAngleZ;
            tempRotZ.eulerAngles = tempVecZ;
            testTransform.rotation = tempRotZ;

            // For 10 and 100, each frame takes speed_spin_v*deltaTime*60 from both angle_spin_v
            // and defSpinAngle. With 360 left and speed 6 at 60 fps, accumulation stops after 60
            // frames.
            if (cont.num_spin == 10 && cont.angle_spin_v > 0 || cont.num_spin == 100 && cont.angle_spin_v > 0)
            {
                defSpinAngle += -cont.speed_spin_v * Time.deltaTime * 60;
                cont.angle_spin_v = cont.angle_spin_v - cont.speed_spin_v * Time.deltaTime * 60;
                if (cont.angle_landing == 180.1f)
                {
                    float tempBackFlip = testTransform.localRotation.eulerAngles.y - defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.y = tempBackFlip;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                else if (cont.angle_landing == 180.2f)
                {
                    float tempBackFlip = testTransform.localRotation.eulerAngles.y + defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.y = tempBackFlip;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                else
                {
                    float tempBackFlip = testTransform.localRotation.eulerAngles.x + defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.x = tempBackFlip;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
            }
            else if (cont.num_spin == 11 && cont.angle_spin_v > 0 || cont.num_spin == 110 && cont.angle_spin_v > 0)
            {
                // For 11 and 110, angle_spin_v is increased, while defSpinAngle still decreases by
                // the same amount. Only 180.1f has its own case here.
                cont.angle_spin_v = cont.angle_spin_v + cont.speed_spin_v * Time.deltaTime * 60;
                defSpinAngle += -cont.speed_spin_v * Time.deltaTime * 60;
                if (cont.angle_landing == 180.1f)
                {
                    float tempFrontFlip = testTransform.localRotation.eulerAngles.y - defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.y = tempFrontFlip;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                else
                {
                    float tempFrontFlip = testTransform.localRotation.eulerAngles.x + defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.x = tempFrontFlip;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
            }
            
            // spin_axis yaws only when a new parsed frame arrives. It turns about world up, around
            // flip_axis[0], by the Y difference between the next and current frames. If Y goes
            // from 30 to 45 the turn is 15 degrees. Parse.result must hold currentFrame + 1.
            if (lastFrame != cont.currentFrame)
                spin_axis.transform.RotateAround(flip_axis[0].position, new Vector3(0, 1, 0), cont.Parse.result[cont.currentFrame + 1].bikeRot.y - cont.Parse.result[cont.currentFrame].bikeRot.y);
            lastFrame = cont.currentFrame;
            cont.rbody.transform.localRotation = Quaternion.Lerp(cont.rbody.transform.localRotation, Quaternion.Euler(testTransform.localRotation.eulerAngles.x, testTransform.localRotation.eulerAngles.y, testTransform.localRotation.eulerAngles.z), 10 * Time.deltaTime);
        }
        // This runs even when RGround is set. The Slerp t of 0.015*(10 - distance_jump) per frame
        // is not time-scaled, so distance_jump 4 gives 0.09.
        if (cont.angle_spin_v < 25)
        {
            if (cont.Wrap == false)
                spin_axis.transform.localRotation = Quaternion.Slerp(spin_axis.transform.localRotation, Quaternion.Euler(cont.angle_landing, spin_axis.transform.localRotation.eulerAngles.y, spin_axis.transform.localRotation.eulerAngles.z), 0.015f * (10 - cont.distance_jump));
        }
    }

    /// <summary>
    /// Same ramp and phase switch as CORK, but the spin phase ends at 120 rather than 150. The axis
    /// choice is swapped: 180.1f sends the spin to X and other values send it to Y.
    /// </summary>
    public virtual void FLATSPIN()
    {
        float tempAngleX = cont.Parse.result[cont.currentFrame].bikeRot.x;
        Quaternion tempRotX = testTransform.rotation;
        Vector3 tempVecX = tempRotX.eulerAngles;
        tempVecX.x = tempAngleX;
        tempRotX.eulerAngles = tempVecX;
        testTransform.rotation = tempRotX;

        float tempAngleY = cont.Parse.result[cont.currentFrame].bikeRot.y;
        Quaternion tempRotY = testTransform.rotation;
        Vector3 tempVecY = tempRotY.eulerAngles;
        tempVecY.y = tempAngleY;
        tempRotY.eulerAngles = tempVecY;
        testTransform.rotation = tempRotY;

        float tempAngleZ = cont.Parse.result[cont.currentFrame].bikeRot.z;
        Quaternion tempRotZ = testTransform.rotation;
        Vector3 tempVecZ = tempRotZ.eulerAngles;
        tempVecZ.z = tempAngleZ;
        tempRotZ.eulerAngles = tempVecZ;
        testTransform.rotation = tempRotZ;

        flatSpeed = Mathf.MoveTowards(flatSpeed, cont.speed_spin_h, 10 * Time.deltaTime * (10 - cont.distance_jump));
        cont.angle_spin_h = cont.angle_spin_h - flatSpeed;

        if (cont.standLeg == 1)
        {
            // Above 120 remaining, the spin and tilt are applied and the clamped Slerp snaps the
            // body. At 120 or less, the body only eases toward the parsed pose.
            if (cont.angle_spin_h <= 120)
            {
                cont.rbody.transform.localRotation = Quaternion.Lerp(cont.rbody.transform.localRotation, testTransform.localRotation, Time.deltaTime * (10 - cont.distance_jump));
            }
            else
            {
                defSpinAngle += flatSpeed;
                flatTwo = Mathf.Lerp(flatTwo, 90, 0.7f * Time.deltaTime * (10 - cont.distance_jump));

                float tempCorkBack = testTransform.localRotation.eulerAngles.z - flatTwo;
                Quaternion temp = testTransform.localRotation;
                Vector3 tempBack = temp.eulerAngles;
                tempBack.z = tempCorkBack;
                temp.eulerAngles = tempBack;
                testTransform.localRotation = temp;

                if (cont.angle_landing == 180.1f)
                {
                    float tempCork = testTransform.localRotation.eulerAngles.x + defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.x = tempCork;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                else
                {
                    float tempCork = testTransform.localRotation.eulerAngles.y + defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.y = tempCork;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                cont.rbody.transform.localRotation = Quaternion.Slerp(cont.rbody.transform.localRotation, testTransform.localRotation, 5 + (10 - cont.distance_jump) * Time.deltaTime);
            }
        }
        else
        {
            if (cont.angle_spin_h <= 120)
            {
                cont.rbody.transform.localRotation = Quaternion.Lerp(cont.rbody.transform.localRotation, testTransform.localRotation, Time.deltaTime * (10 - cont.distance_jump));
            }
            else
            {
                defSpinAngle += flatSpeed;

                if (cont.angle_landing == 180.1f)
                {
                    float tempCork = testTransform.localRotation.eulerAngles.x - defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.x = tempCork;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }
                else
                {
                    float tempCork = testTransform.localRotation.eulerAngles.y - defSpinAngle;
                    Quaternion tempRot = testTransform.localRotation;
                    Vector3 tempVec = tempRot.eulerAngles;
                    tempVec.y = tempCork;
                    tempRot.eulerAngles = tempVec;
                    testTransform.localRotation = tempRot;
                }

                flatTwo = Mathf.Lerp(flatTwo, 90, 0.7f * Time.deltaTime * (10 - cont.distance_jump));

                float tempCorkBack = testTransform.localRotation.eulerAngles.z + flatTwo;
                Quaternion temp = testTransform.localRotation;
                Vector3 tempBack = temp.eulerAngles;
                tempBack.z = tempCorkBack;
                temp.eulerAngles = tempBack;
                testTransform.localRotation = temp;

                cont.rbody.transform.localRotation = Quaternion.Slerp(cont.rbody.transform.localRotation, testTransform.localRotation, 5 + (10 - cont.distance_jump) * Time.deltaTime);
            }
        }
    }
}
