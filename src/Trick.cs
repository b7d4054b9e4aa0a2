/*
 * Drives the rider's IK pose and the bike's moving parts for every aerial trick, rail ride and
 * manual. Update runs each frame. While both wheels are off the ground it calls the method for the
 * current trick code, and CheckTrick then turns the requested cont.num_trick into the next code.
 * On the ground it handles manuals, rail riding and the stopped stance. Most trick methods charge
 * energy on their first frame, record their code in last_trick, and set trick back to 0 once the
 * limb IK weights have released. TargetDefault then blends everything back and clears per-trick
 * state through NullB and ResetTrickVariables. All pose sets act on the one BipedIK that SetIK
 * hands out in Start.
 */
using UnityEngine;
using RootMotion.FinalIK;

[System.Serializable]
public class Trick : MonoBehaviour
{
	/// <summary>
	/// Controller state read and written throughout: ground contact (FGround, RGround), requested
	/// and held trick codes (num_trick, jPositionTrick), stance (standLeg), bike type
	/// (currentBike), energy (E.difEnergy) and the death flag in dead.
	/// </summary>
	public ControllerStates cont;
	/// <summary>
	/// The single BipedIK that every pose set drives. CompleteTrick and most trick phases read its
	/// four limb IKPositionWeights to judge how far a pose has released.
	/// </summary>
	public RootMotion.FinalIK.BipedIK IK2;
	/// <summary>
	/// trick_model is tipped, moved and pivoted by flips and by the rail ride. fork holds the bar
	/// angle for barspins, tailwhips, decades and bar twists. twaxis carries the tailwhip angle,
	/// which fork mirrors as its negative. TargetDefault eases all four back to rest.
	/// </summary>
	public Transform trick_model, motowhip, twaxis, fork;
	/// <summary>
	/// crank[0] is turned about x, or about y on bike 3. crank[1] and crank[2] are set from its
	/// angle in several tricks, and all three return to the rest rotations captured in Start.
	/// </summary>
	public Transform[] crank;
	/// <summary>
	/// Passed to def.play as its first flag. HeadSpin clears it while a spin steers the head, and
	/// sets it again when no spin case applies and motWhip is off.
	/// </summary>
	public bool head_def = true;
	/// <summary>
	/// trick is the code Update dispatches on while airborne, with 0 meaning no trick. Only
	/// CheckTrick sets it, and the trick methods clear it. num_tw counts tailwhip rotations: 1 for
	/// a single, 2 once an extra whip is paid (capped back to 2 each frame), and 0 during the
	/// landing phase.
	/// </summary>
	public int trick = 0, num_tw;
	public float threeSixtyEnergy, backFlipEnergy, frontFlipEnergy, flatSpinEnergy, corkEnergy;
	public bool freezeAll, motWhip;
	/// <summary>
	/// Code of the trick applied on the previous frame, or 0 when none. Trick methods charge energy
	/// only while it is still 0 and then store their own code, so each trick is paid once.
	/// TargetDefault uses it to choose which def.b slots to clear. Manual stores -1.
	/// </summary>
	int last_trick;
	/// <summary>
	/// Full rate for a tailwhip. NullB restarts tailwhip.speed at a third of it using integer
	/// division, so the default 22 gives 7.
	/// </summary>
	public int tailwhipSpeed = 22;
	float mwSpeed;
	bool mwTrig;
	int mwTime;
	/// <summary>
	/// Latches true the first time trigger is 1 or the front wheel is off the ground. From then on,
	/// TargetDefault treats a landing with limb weights below its thresholds as fatal.
	/// </summary>
	public bool firstJump = false;
	/// <summary>
	/// Gate checked by Update before any trick method runs. TargetDefault recomputes it from
	/// CompleteTrick(0.35) on every airborne default frame.
	/// </summary>
	public bool defPoseForTrick = true;
	/// <summary>
	/// CliffHanger phase flag, set once the right foot weight passes 0.6 on the way into the hang.
	/// Cleared by NullB, by ResetTrickVariables and on CliffHanger's first frame.
	/// </summary>
	bool cliff;
	/// <summary>
	/// Total degrees the bars have turned in the current barspin, summed with Mathf.Abs. It is
	/// cleared when the spin direction changes, on ground frames, and by ResetTrickVariables unless
	/// a barspin is still queued with enough energy.
	/// </summary>
	public float angleBar;
	/// <summary>
	/// Direction of the last barspin: 0 after trick 5 and 1 after trick 51. Starting a spin in the
	/// other direction resets angleBar.
	/// </summary>
	int typeBar;
	float timeBar;
	/// <summary>
	/// Latch that charges an extra tailwhip only once per pass through the charging window. It is
	/// cleared once twaxis leaves that window.
	/// </summary>
	bool fortw;
	/// <summary>
	/// Degrees of tailwhip rotation added on frames where last_trick is not set to 2. Below 270 the
	/// take-off leg pose applies. Update zeroes it on ground frames.
	/// </summary>
	public float angleTw;
	float difAngleTw;
	/// <summary>
	/// Rate for the mirrored tailwhip. NullB restarts opotailwhip.speed at 20 / 3 = 6 using integer
	/// division.
	/// </summary>
	public int opotailwhipSpeed = 20;
	/// <summary>
	/// Current bar rotation rate in Barspin. It is stepped toward a band target each frame and
	/// truncated to int. NullB restarts it at 10, and the default head in TargetDefault scales with
	/// it.
	/// </summary>
	int barspinSpeed = 40;
	/// <summary>
	/// Decade pass marker: 2 while another rotation is requested (num_trick still 13 mid-turn), 1
	/// when the current rotation should be the last.
	/// </summary>
	int numD = 1;
	/// <summary>
	/// Degrees turned in the current decade, cast to int each frame. NullB resets it to 0.
	/// </summary>
	public int angleDecade;
	/// <summary>
	/// Rate used for the decade rotation. NullB sets it to 0, and Decade raises it by 1 per frame
	/// toward decade.speed.
	/// </summary>
	int decade_speed;
	WheelHit hitF, hitR;
	public float forceLanding;
	/// <summary>
	/// CliffHanger return flag. It is set once the hang has released and the hold has ended, and it
	/// switches the method to the pose that brings hands and legs back.
	/// </summary>
	bool backClif;
	/// <summary>
	/// XUp phase flag, true while the bars turn back to straight. NullB clears it.
	/// </summary>
	bool barDef;
	/// <summary>
	/// Pose sets, one per trick. SetIK points all of them except cananboll, spin, flip, frontflip,
	/// flatspin and cork at IK2, so setting bend modes through def.IK or tabletop.IK changes the
	/// same rig.
	/// </summary>
	[Space(20)]
	public Target_trick def; //дефолтный объект
	public Target_trick stopRide;//дефолтный объект во время езды
	public Target_trick no_hand; //Flip
	public Target_trick tuck_no_hand; //Tuck_no_hand
	public Target_trick three_tuck_no_hand; //NoHand 3*(Tuck_no_hand)
	public Target_trick barspin; //Barspin
	public Target_trick opobarspin; //Barspin
	public Target_trick superman; //Indian Air
	public Target_trick tailwhip; //Tailwhip
	public Target_trick opotailwhip; //Tailwhip
	public Target_trick tobogann; //toboggan
	public Target_trick xup; //XUP
	public Target_trick cliffhanger; //Cliff hanger
	public Target_trick nacnac; //Nac-Nac
	public Target_trick cancan; //CanCan
	public Target_trick superman2; //Superman
	public Target_trick tabletop; //TableTop
	public Target_trick unturn; //UnTurn
	public Target_trick nothing; //NoHand NoFoot ( A STANDARD )
	public Target_trick decade; //Decade
	public Target_trick nfcancan; //No Foot CanCan
	public Target_trick turndown; //TurnDown
	public Target_trick cananboll; //Can-A-Boll
	public Target_trick grizzly; //Grizzly
	public Target_trick bikeflip;//BIke Flip
	public Target_trick nothingfront;//Nothing Front
	public Target_trick tiregrab;//Tire Grab
	public Target_trick bunny1; //Mathew Air
	public Target_trick nosemanual1; //noseManual
	public Target_trick manual1; //Manual
	public Target_trick ride; //ride
	public Target_trick startPos;
	public Target_trick railride;
	/// <summary>
	/// Superman type 2 phase: 0 while the pose is held, 1 while returning to default. NullB resets
	/// it.
	/// </summary>
	int sprman = 0;


	public Target_trick spin;// frontFlip
    public Target_trick flip;//withsPerson flip
	public Target_trick frontflip;//withsPerson frontflip
	public Target_trick flatspin;//withsPerson flatspin
	public Target_trick cork;//cork
	public float energyOtherTrick = 15;//i use the other trick who not skill and who has not the energy of the average trick

	/// <summary>
	/// Rest rotations captured in Start after any stance turn of the cranks. CrankToDefault,
	/// TargetDefault and several tricks ease back to them.
	/// </summary>
	Quaternion defCrank, defPedal, defPedalR, defTrick_model, defFork;
	Transform defPelvis;
	Transform defSpine;
	/// <summary>
	/// Assigned trick_model itself in Start. Reading its localPosition therefore gives the model's
	/// current position, which Superman type 3 uses to keep y unchanged.
	/// </summary>
	Transform defTrickModel;
	/// <summary>
	/// Local position of trick_model captured in Start. NothingFront, BikeFlip and TargetDefault
	/// lerp back to it.
	/// </summary>
	Vector3 defModelPos;

	/// <summary>
	/// Clears every pose set's per-trick state through nullB and resets the counters and flags each
	/// trick keeps, so the next trick starts from its first phase. TargetDefault calls it once, on
	/// the first default frame after a trick. The tailwhip speeds are restarted at a third of their
	/// full rates. That value is also what Tailwhip and OpoTailwhip compare against to detect their
	/// first frame.
	/// </summary>
	public virtual void NullB()
	{
		no_hand.nullB ();
		tuck_no_hand.nullB ();
		three_tuck_no_hand.nullB ();

		barspin.nullB ();
		barspinSpeed = 10;
		// opobarspin keeps its state while another barspin is queued (jPositionTrick 2 or 21). The
		// first two b slots of both barspin sets are still cleared below in every case.
		if (cont.jPositionTrick != 2 && cont.jPositionTrick != 21) {
			opobarspin.nullB ();
			barspin.nullB();
		}
		barspin.b [0] = string.Empty;
		barspin.b [1] = string.Empty;
		opobarspin.b [0] = string.Empty;
		opobarspin.b [1] = string.Empty;

		superman.nullB ();
		sprman = 0;

		tailwhip.nullB ();
		// Zeroing num_tw means the next tailwhip starts as a single whip until an extra one is
		// paid.
		num_tw = 0;

		opotailwhip.nullB ();

		tobogann.nullB ();

		xup.nullB ();
		// Clearing barDef makes the next XUp start in its turning phase, not the return phase.
		barDef = false;

		cliffhanger.nullB ();
		cliff = false;
		// Both CliffHanger flags are cleared, so the next cliff hanger starts with the reach into
		// the hang.
		backClif = false;

		nacnac.nullB ();

		cancan.nullB ();
		can = 0;

		superman2.nullB ();

		tabletop.nullB ();

		unturn.nullB ();

		nothing.nullB ();

		decade.nullB ();
		// With decade_speed at 0, the next decade ramps up from rest by 1 per frame.
		decade_speed = 0;
		angleDecade=0;
		// Allows Decade to charge its extra-rotation energy again in the next decade.
		forDecade = false;

		nfcancan.nullB ();

		turndown.nullB ();

		grizzly.nullB ();

		bikeflip.nullB ();

		nothingfront.nullB ();

		tiregrab.nullB ();

		railride.nullB ();

		bunny1.nullB ();
        manual1.nullB();
        nosemanual1.nullB();
        // Integer division: the defaults 22 and 20 give speeds of 7 and 6. Tailwhip and
        // OpoTailwhip treat speed equal to this value as their first frame and then move speed off
        // it so the charge is not repeated.
        tailwhip.speed = tailwhipSpeed / 3;
        opotailwhip.speed = opotailwhipSpeed / 3;
    }

    /// <summary>
    /// Clears the phase counters of TireGrab, BikeFlip and NothingFront and the cliff flag. If no
    /// barspin is queued, angleBar is zeroed. If a barspin (num_trick 2 or 21) is queued, angleBar
    /// is kept when energy still covers barspin.energy; otherwise the queue is dropped by setting
    /// num_trick to 0. TargetDefault calls it after NullB.
    /// </summary>
    public virtual void ResetTrickVariables()
    {
        if (cont.num_trick != 2 && cont.num_trick != 21)
        {
            angleBar = 0;
        }
        else
        if (cont.E.difEnergy >= barspin.energy)
        {
        }
        else
        {
            cont.num_trick = 0;
        }
        cliff = false;
        partBikeFlip = 0;
        // angleRotateBikeFlip accumulates pitch for both BikeFlip and NothingFront, so clearing it
        // here readies both.
        angleRotateBikeFlip = 0;
        partNothingFront = 0;
        speedRotationNothingFront = 0;
        partTireGrab = 0;

    }

    /// <summary>
    /// Phase counter shared by CanCan, NacNac and NoFootCanCan: 0 first foot target, 1 second
    /// target, 2 finish. NullB clears it, and NoFootCanCan also clears it on its first frame.
    /// </summary>
    int can;
    /// <summary>
    /// Returns rider and bike to the default pose on every frame no trick method runs. On the first
    /// such frame after a trick, it clears trick state and the def.b slots that trick does not
    /// keep, sets fixed IK weights after a tailwhip or barspin, and zeroes last_trick. On a landing
    /// it decides death. In the air it ramps limb weights back and updates defPoseForTrick. Finally
    /// it eases fork, model, bars, tailwhip axis and cranks toward rest.
    /// </summary>
    public virtual void TargetDefault()
    {
        if (last_trick != 0)
        {
            NullB();
            // After Superman type 2 (last_trick 41), all def.b slots are left as they are.
            if (last_trick != 41)
            {
                // Each slot is cleared unless the previous trick is in that slot's keep list.
                // After CliffHanger (8), slots 0 to 3 are kept and 4, 5 and 6 are cleared. After
                // Nothing (12), all seven are cleared. After noHands (1), slots 0 and 1 are
                // cleared and 2 and 3 kept. After a manual (-1), only 4 and 5 are cleared.
                if (last_trick != -1 && last_trick != 19 && last_trick != 8 && last_trick != 9 && last_trick != 2 && last_trick != 3 && last_trick != 7 && last_trick != 10 && last_trick != 4 && last_trick != 11 && last_trick != 13 && last_trick != 14 && last_trick != 15 && last_trick != 16)
                    def.b[0] = string.Empty;

                if (last_trick != -1 && last_trick != 19 && last_trick != 20 && last_trick != 8 && last_trick != 9 && last_trick != 2 && last_trick != 3 && last_trick != 7 && last_trick != 5 && last_trick != 4 && last_trick != 41 && last_trick != 10 && last_trick != 11 && last_trick != 13 && last_trick != 14 && last_trick != 15 && last_trick != 16)
                    def.b[1] = string.Empty;

                // && binds tighter than ||, so the stance clause is a separate way in: slot 2 is
                // also cleared when standLeg is 2 and the previous trick was CanCan (16). Slot 3
                // uses the same form with standLeg 1.
                if (last_trick != -1 && last_trick != 19 && last_trick != 20 && last_trick != 8 && last_trick != 5 && last_trick != 7 && last_trick != 6 && last_trick != 1 && last_trick != 3 && last_trick != 10 && last_trick != 11 && last_trick != 14 && last_trick != 15 || cont.standLeg == 2 && last_trick == 16)
                    def.b[2] = string.Empty;

                if (last_trick != -1 && last_trick != 19 && last_trick != 20 && last_trick != 8 && last_trick != 9 && last_trick != 5 && last_trick != 7 && last_trick != 6 && last_trick != 1 && last_trick != 3 && last_trick != 10 && last_trick != 14 && last_trick != 15 || cont.standLeg == 1 && last_trick == 16)
                    def.b[3] = string.Empty;
                if (last_trick != 19) def.b[4] = string.Empty;
                if (last_trick != 19) def.b[5] = string.Empty;
                if (last_trick != -1 && last_trick != 19) def.b[6] = string.Empty;
            }
            // After a tailwhip (last_trick 2), def.play runs with its head flag on only when no
            // barspin is queued and more than 5 energy remains. Otherwise the head follows
            // barspin's target. Hands are then set straight to full weight and feet to 0.15.
            if (last_trick == 2)
            {
                if (cont.jPositionTrick != 2 && cont.jPositionTrick != 21 && !(cont.E.difEnergy <= 5))
                    def.play(true, 10 / Time.deltaTime, 2);
                else
                {
                    def.play(false, 10 / Time.deltaTime, 2);
                    barspin.HEAD(barspin.head, 0.004f * barspinSpeed);
                }
                IK2.solvers.rightHand.IKPositionWeight = 1;
                IK2.solvers.leftHand.IKPositionWeight = 1;
                IK2.solvers.rightFoot.IKPositionWeight = 0.15f;
                IK2.solvers.leftFoot.IKPositionWeight= 0.15f;
            }
            else
            if(last_trick == 3)
            {
                // After a barspin (last_trick 3), both hand weights restart at 0.25, which is
                // below the 0.35 threshold the airborne ramp further down needs.
                IK2.solvers.rightHand.IKPositionWeight = 0.25f;
                IK2.solvers.leftHand.IKPositionWeight = 0.25f;
            }
            // tabletop.IK is IK2 after SetIK, so this returns the rider's feet to Goal bending.
            // The goals themselves are set below from def.ad[8] and def.ad[9].
            tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Goal;
            tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Goal;

            ResetTrickVariables();
            last_trick = 0;
        }
        // Landing branch. It runs when either wheel touches down and trigger is not 1. A landing
        // with a trick still running or a code still requested is fatal. Otherwise, after the
        // first jump, a hand weight under 0.5 or a foot weight under 0.2 is fatal.
        if (cont.FGround && cont.trigger!= 1 || cont.RGround && cont.trigger != 1)
        {
            def.play(true,1,2);
            if (trick != 0 || cont.num_trick != 0) cont.dead.death = true;
            else
            if(IK2.solvers.rightHand.IKPositionWeight < 0.5f ||IK2.solvers.leftHand.IKPositionWeight < 0.5f ||IK2.solvers.rightFoot.IKPositionWeight< 0.2f ||IK2.solvers.leftFoot.IKPositionWeight< 0.2f)
                if(firstJump)cont.dead.death = true;
            last_trick = 0;
        }
        else
        {
            // Airborne with no trick running. A queued barspin (2 or 21) keeps the head on
            // barspin's target instead of def's.
            if (cont.jPositionTrick != 2 && cont.jPositionTrick != 21)
                def.play(head_def, 2, 2);
            else
            {
                def.play(false,2, 2);
                barspin.HEAD(barspin.head, 0.004f * barspinSpeed);
            }
            // Each limb weight above 0.35 climbs to 1 at 20 per second, so from 0.36 it reaches
            // full in about 0.032 s. Weights at or below 0.35 are left as they are.
            if(IK2.solvers.rightHand.IKPositionWeight> 0.35f) IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.rightHand.IKPositionWeight,1,20 * Time.deltaTime);
            if(IK2.solvers.leftHand.IKPositionWeight> 0.35f) IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.leftHand.IKPositionWeight,1,20 * Time.deltaTime);
            if(IK2.solvers.rightFoot.IKPositionWeight> 0.35f) IK2.solvers.rightFoot.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.rightFoot.IKPositionWeight,1,20 * Time.deltaTime);
            if(IK2.solvers.leftFoot.IKPositionWeight> 0.35f) IK2.solvers.leftFoot.IKPositionWeight= Mathf.MoveTowards(IK2.solvers.leftFoot.IKPositionWeight, 1, 20 * Time.deltaTime);
            // The next trick may start only once the limbs are back in the default pose, not all
            // at or below 0.35. Update checks this before it dispatches a trick.
            if (CompleteTrick(0.35f)) defPoseForTrick = false;
            else defPoseForTrick = true;
        }
        // The foot bend goals always return to def.ad[8] and def.ad[9], replacing goals that
        // TableTop or a rail manual set.
        def.IK.solvers.rightFoot.bendGoal = def.ad[8];
        def.IK.solvers.leftFoot.bendGoal = def.ad[9];
        // Lerp with t = 10·deltaTime covers about a sixth of the remaining gap per frame at 60
        // fps, so bars and model settle within a few tenths of a second. The bars and tailwhip
        // axis use 16·deltaTime.
        fork.transform.localRotation = Quaternion.Lerp (fork.transform.localRotation, defFork, 10 * Time.deltaTime);
        trick_model.transform.localRotation = Quaternion.Lerp (trick_model.transform.localRotation, defTrick_model, 10 * Time.deltaTime);
        // The bars are left untouched while motWhip is set.
        if(!motWhip)motowhip.transform.localRotation = Quaternion.Lerp (motowhip.transform.localRotation, Quaternion.Euler (0, 0, 0), 16 * Time.deltaTime);
        trick_model.transform.localPosition = Vector3.Lerp(trick_model.transform.localPosition, defModelPos, 10 * Time.deltaTime);
        twaxis.transform.localRotation = Quaternion.Lerp(twaxis.transform.localRotation, Quaternion.Euler(0, 0, 0), 16 * Time.deltaTime);
        // Cranks ease to rest when the rear wheel is up and trigger is not 2, when trigger is 1,
        // or on the ground after the first jump.
        if (!cont.RGround && cont.trigger != 2 || cont.trigger == 1 || firstJump && cont.RGround) CrankToDefault();
        if (cont.trigger == 1 || !cont.FGround) if(!firstJump)firstJump = true;
        // Stamps the start time for RailRide, so timeRR counts seconds since the last default
        // frame.
        defTimeRR = Time.time;
    }

    /// <summary>
    /// For a rider whose PlayerPrefs Leg is 2, swaps the tailwhip rates with their mirrored ones
    /// and barspin's speed with opobarspin's. It is a plain swap, so a second call restores the
    /// originals.
    /// </summary>
    public virtual void ChangeSpeedTW()
    {
        if (PlayerPrefs.GetInt("Leg") == 2)
        {
            int t = tailwhipSpeed;
            tailwhipSpeed = opotailwhipSpeed;
            opotailwhipSpeed = t;
            float t1 = barspin.speed;
            barspin.speed = opobarspin.speed;
            opobarspin.speed = t1;
        }
    }

    /// <summary>
    /// For Leg 2, turns the crank and both pedals half a turn before the rest rotations are
    /// captured (the crank about y on bike 3, about x on other bikes). Every later return to
    /// defCrank, defPedal and defPedalR therefore keeps that stance. It then records the bike part
    /// defaults, links every pose set to IK2 and applies the stopped stance.
    /// </summary>
    public virtual void Start()
    {
        if (PlayerPrefs.GetInt("Leg") == 2)
        {
            if (PlayerPrefs.GetInt("Bike") != 3)
            {
                // Each turn reads eulerAngles, changes one component and writes the whole rotation
                // back. A component of the struct returned by localRotation cannot be assigned in
                // place.
                float t = crank[0].localRotation.eulerAngles.x + 180;
                Quaternion cr1 = crank[0].localRotation;
                Vector3 cr2 = cr1.eulerAngles;
                cr2.x = t;
                cr1.eulerAngles = cr2;
                crank[0].localRotation = cr1;


                t = crank[1].localRotation.eulerAngles.z + 180;
                cr1 = crank[1].localRotation;
                cr2 = cr1.eulerAngles;
                cr2.z = t;
                cr1.eulerAngles = cr2;
                crank[1].localRotation = cr1;


                t = crank[2].localRotation.eulerAngles.z - 180;
                cr1 = crank[2].localRotation;
                cr2 = cr1.eulerAngles;
                cr2.z = t;
                cr1.eulerAngles = cr2;
                crank[2].localRotation = cr1;
            }
            else
            if(PlayerPrefs.GetInt("Bike")==3)
            {
                float t = crank[0].localRotation.eulerAngles.y + 180;
                Quaternion cr1 = crank[0].localRotation;
                Vector3 cr2 = cr1.eulerAngles;
                cr2.y = t;
                cr1.eulerAngles = cr2;
                crank[0].localRotation = cr1;


                t = crank[1].localRotation.eulerAngles.z - 180;
                cr1 = crank[1].localRotation;
                cr2 = cr1.eulerAngles;
                cr2.z = t;
                cr1.eulerAngles = cr2;
                crank[1].localRotation = cr1;


                t = crank[2].localRotation.eulerAngles.z - 180;
                cr1 = crank[2].localRotation;
                cr2 = cr1.eulerAngles;
                cr2.z = t;
                cr1.eulerAngles = cr2;
                crank[2].localRotation = cr1;
            }
        }
        // Captured after the stance turn above. Capturing first would make CrankToDefault undo the
        // turn.
        defCrank = crank [0].localRotation;
		defPedal = crank [1].localRotation;
		defPedalR = crank [2].localRotation;
		defTrick_model = trick_model.localRotation;
		defFork = fork.localRotation;
        defPelvis = def.pelvis;
        defSpine = def.spine;
        defTrickModel = trick_model;
		defTrickModel.localPosition = trick_model.localPosition;
		defModelPos = trick_model.localPosition;
        // SetIK links def and the other sets to IK2 before StayLeg applies the first pose.
        SetIK();
        StayLeg();
        StayLeg();
        StayLeg();
    }

    #region Class Target_trick links
    /// <summary>
    /// Points each pose set's IK at IK2, so all of them move one rig. Settings made through any of
    /// them, such as tabletop.IK or def.IK bend modes, apply to the whole rider. cananboll, spin,
    /// flip, frontflip, flatspin and cork are not linked; Superman type 3 only reads cananboll's
    /// transforms.
    /// </summary>
    public virtual void SetIK(){
		def.IK = IK2;
		stopRide.IK = IK2;
		no_hand.IK=IK2;
		tuck_no_hand.IK=IK2;
		three_tuck_no_hand.IK=IK2;
		barspin.IK=IK2;
		opobarspin.IK=IK2;
		superman.IK=IK2;
		tailwhip.IK=IK2;
		opotailwhip.IK = IK2;
		tobogann.IK = IK2;
		xup.IK = IK2;
		cliffhanger.IK = IK2;
		nacnac.IK = IK2;
		cancan.IK = IK2;
		superman2.IK = IK2;
		tabletop.IK = IK2;
		unturn.IK = IK2;
		nothing.IK = IK2;
		decade.IK = IK2;
		nfcancan.IK = IK2;
		turndown.IK = IK2;
		grizzly.IK = IK2;
		bikeflip.IK = IK2;
		nothingfront.IK = IK2;
		tiregrab.IK = IK2;
		ride.IK = IK2;
		startPos.IK = IK2;
		bunny1.IK = IK2;
        manual1.IK = IK2;
        nosemanual1.IK = IK2;
		railride.IK = IK2;
	}

	#endregion

	/// <summary>
	/// Per-frame entry. In the air with START set, the current trick code picks one trick method.
	/// TargetDefault is the fallback, and also runs while defPoseForTrick is false; then CheckTrick
	/// may queue the next code. Otherwise, when START is set, before the first jump, or with
	/// trigger 3, it runs manuals, the rail ride, the stopped stance or TargetDefault, and clears
	/// the tailwhip and barspin angles. Spin head motion and FreezeRot follow.
	/// </summary>
	public virtual void Update ()
	{
        #region main logic

        if (!cont.RGround && !cont.FGround && cont.START) {
            if (defPoseForTrick)
            {
                // Codes come from CheckTrick. 5/51 and 6/61 are the two directions of barspin and
                // tailwhip chosen by stance, and 50 and 60 are mapped from num_trick 5 and 6. A
                // code with no branch here, such as 101, falls to TargetDefault.
                if (trick == 3) noHands(cont.num_trick);
                else
                if (trick == 7) tuckNoHand();
                else
                if (trick == 5 || trick == 51) Barspin();
                else
                if (trick == 6) Tailwhip();
                else
                if (trick == 61) OpoTailwhip();
                else
                if (trick == 50)
                {
                    // Trick 50 uses Superman2 during spins 100, 10 or 11. Otherwise it uses
                    // Superman type 2, and only when cont.skill.superman is nonzero. With neither,
                    // no pose method runs that frame.
                    if (cont.num_spin == 100 || cont.num_spin == 10 || cont.num_spin == 11)
                        Superman2();
                    else
                    if (cont.skill.superman != 0)
                        Superman(2);
                }
                else
                if (trick == 60) Tobogann();
                else
                if (trick == 1) XUp();
                else
                if (trick == 8) NacNac();
                else
                if (trick == 9) CliffHanger();
                else
                if (trick == 10) TableTop();
                else
                if (trick == 11) Unturn();
                else
                if (trick == 12) Nothing();
                else
                if (trick == 13) Decade();
                else
                if (trick == 14) NoFootCanCan();
                else
                if (trick == 15) TurnDown();
                else
                if (trick == 16) CanCan();
                else
                if (trick == 17) Grizzly();
                else
                if (trick == 18) BikeFlip();
                else
                if (trick == 19) NothingFront();
                else
                if (trick == 20) TireGrab();
                else
                if (trick == 22) Superman(3);
                else
                TargetDefault();
                // CheckTrick needs trick and last_trick both 0. After a trick ends, a new one is
                // therefore queued only on a TargetDefault frame, after last_trick has been reset.
                CheckTrick();
            }
            else
                TargetDefault();

        }
		else
        if(cont.START || firstJump == false || cont.trigger == 3) {
			// Manual runs before the rail check, so during a rail manual RailRide pivots about the
			// manual axis in the same frame.
			if(cont.manualState != 0 || cont.noseManualState != 0)
                Manual();
            if (cont.triggerRail == 1)
                RailRide();
            else
            if (!cont.START && !cont.pause)
            {

                // The stopped stance is held only before START and while not paused.
                StayLeg();
            }
            else
            if(cont.manualState == 0  && cont.noseManualState == 0)
                TargetDefault();
            // Ground frames zero the tailwhip and barspin angles and the mw fields, so the next
            // trick counts from zero.
            mwTrig = false;
            mwSpeed = 0;
            mwTime = 0;
            angleTw = 0;
            angleBar = 0;
		}
        // This if governs only the HeadSpin line below it. FreezeRot on the following line runs
        // whenever its own condition holds.
        if (cont.num_trick == 0 && last_trick == 0 || cont.num_trick == 7 && cont.num_spin < 12)
            if (cont.START) HeadSpin();
			// Skipped while cont.Wrap or cont.Parse.handSet is set.
			if (!cont.Wrap && !cont.Parse.handSet) FreezeRot ();
        #endregion
    }

	public virtual void FreezeRot(){
	}

	/// <summary>
	/// Turns the requested num_trick into a trick code. It acts only while START is set, the rear
	/// wheel is off the ground, and no trick is running or being cleaned up (trick and last_trick
	/// both 0). num_trick 4 gives 6 for standLeg 1 and 61 otherwise, and 41 the reverse; 2 and 21
	/// do the same with 5 and 51. num_trick 5 and 6 map to 50 and 60, the other listed codes keep
	/// their number, and unlisted codes leave trick at 0.
	/// </summary>
	public virtual void CheckTrick(){
		bool isbike = true;
		if (cont.START == isbike && cont.RGround == false && trick == 0 && last_trick == 0) {
			if (cont.num_trick == 4) {
				if (cont.standLeg == 1) trick = 6; else trick = 61;

			} else if (cont.num_trick == 41) {
				if (cont.standLeg == 1) trick = 61; else trick = 6;
            } else if (cont.num_trick == 2) {
				if (cont.standLeg == 1) trick = 5; else trick = 51;

			} else if (cont.num_trick == 21) {
				if (cont.standLeg == 1) trick = 51; else trick = 5;
			} else if (cont.num_trick == 13) {
				trick = 13;
			} else if (cont.num_trick == 16) {
				trick = 16;
			} else 
			if (cont.num_trick == 14) {
				trick = 14;
			}else 
			if (cont.num_trick == 1) {
				trick = 1;
			} else 
			if (cont.num_trick == 101) {
				trick = 101;
			} else 
			if (cont.num_trick == 3) {
				trick = 3;
			} else 
			if (cont.num_trick == 5) {
				trick = 50;
			} else 
			if (cont.num_trick == 6) {
				trick = 60;
			} else 
			if (cont.num_trick == 7) {
				trick = 7;
			} else 
			if (cont.num_trick == 8) {
				trick = 8;
			} else 
			if (cont.num_trick == 9) {
				trick = 9;
			} else 
			if (cont.num_trick == 10) {
				trick = 10;
			} else 
			if (cont.num_trick == 11) {
				trick = 11;
			} else 
			if (cont.num_trick == 12) {
				trick = 12;
			} else 
			if (cont.num_trick == 15) {
				trick = 15;
			} else 
			if (cont.num_trick == 17) {
				trick = 17;
			} else 
			if (cont.num_trick == 18) {
				trick = 18;
			} else 
			if (cont.num_trick == 19) {
				trick = 19;
			} else 
			if (cont.num_trick == 20) {
				trick = 20;
			} else 
			if (cont.num_trick == 22) {
				trick = 22;
			}
		}
	}
	#region Trick func	
	/// <summary>
	/// Stopped stance. Hands and the left foot go to def's targets, and spine, head and pelvis to
	/// stopRide's, all at rate 1/deltaTime. The right foot goes to stopRide.R_leg at rate 1. Update
	/// calls it on the ground before START while not paused, and Start runs it three times.
	/// </summary>
	public virtual void StayLeg(){
		def.R_H (def.R_hand, 1/Time.deltaTime,2);
		def.L_H (def.L_hand, 1/Time.deltaTime,2);
		def.R_F (stopRide.R_leg, 1);
		def.L_F (def.L_leg, 1/Time.deltaTime);
        def.SPINE (stopRide.spine, 1 / Time.deltaTime);
        def.HEAD (stopRide.head, 1/Time.deltaTime);
		def.PELVIS (stopRide.pelvis, 1/Time.deltaTime);
	}
    #region ride references
    /// <summary>
    /// Pivot points for the rail balance: [0] plain riding, [1] manual, [2] nose manual.
    /// </summary>
    public Transform[] axisRR;
    /// <summary>
    /// Signed lean of trick_model in degrees away from 270 on its x Euler, with the sign set by its
    /// y Euler. A value of exactly 0 triggers the death reset at the top of RailRide.
    /// </summary>
    float curAngularRR = 0;
    float angularVelocityRR = 0;
    /// <summary>
    /// Random offset added to the lean target. It is rerolled in [-0.3, 0.3] when irnd reaches the
    /// interval computed from timeRR.
    /// </summary>
    float rndAngle = 0;
    int irnd = 0;
    /// <summary>
    /// timeRR is seconds since defTimeRR, which TargetDefault stamps. The longer the rider stays on
    /// the rail, the faster the lean rate reacts and the more often the drift changes.
    /// </summary>
    float timeRR = 0, defTimeRR;
    #endregion

    /// <summary>
    /// TireGrab phase: 0 reach, 1 hold at ad[0], 2 return. ResetTrickVariables clears it.
    /// </summary>
    public int partTireGrab;
	/// <summary>
	/// Balances the bike on a rail. A lean rate follows tilt input (horizontal axis plus twice the
	/// device's x acceleration) plus random drift. The model is pivoted about one of axisRR by that
	/// rate, and the rider's spine and pelvis shift with the lean. The rider dies once the model's
	/// x Euler passes 285. Update calls it while cont.triggerRail is 1.
	/// </summary>
	public virtual void RailRide()
    {
		// curAngularRR starts at 0, so the first call clears death and enables the dead component.
		// The same happens on any later frame where the lean reads exactly 0.
		if (curAngularRR == 0) 
                {
                    cont.dead.death = false;
                    cont.dead.enabled = true;
                }
        // Step per frame is 0.1·timeRR/2, using timeRR from the previous frame since it is
        // refreshed below. After 4 s the step is 0.2 per frame, and after 10 s it is 0.5.
        angularVelocityRR = Mathf.MoveTowards(angularVelocityRR, Input.GetAxis("Horizontal") + Input.acceleration.x * 2 + rndAngle, 0.1f*timeRR/2);
        // eulerAngles.x is read in 0–360. For x 280 the lean is 10 when y is 180 or more, and -10
        // when y is below 180.
        if (trick_model.localRotation.eulerAngles.y >= 180)
            curAngularRR = trick_model.localRotation.eulerAngles.x - 270;
        else
            curAngularRR = -1 * (trick_model.localRotation.eulerAngles.x - 270);
        timeRR = Time.time - defTimeRR;
        irnd++;
        // Drift is rerolled when the counter equals 30 - timeRR/2 rounded: every 30 frames at the
        // start and every 25 after 10 s on the rail.
        if (irnd == Mathf.RoundToInt(30 - timeRR / 2))
        {
            rndAngle = Random.Range(-0.3f, 0.3f);
            irnd = 0;
        }
        if (trick_model.localRotation.eulerAngles.x > 285)
        {
            cont.dead.death = true;
        }
        // Vector3.Slerp with t = 1 returns the target, so these lines set the offsets outright.
        // For a lean of 14, spine z becomes 0.062 - 0.1 = -0.038 and pelvis z becomes -0.055 -
        // 0.07 = -0.125.
        railride.spine.localPosition = Vector3.Slerp(railride.spine.localPosition, new Vector3(railride.spine.localPosition.x, railride.spine.localPosition.y, 0.062f - curAngularRR / 140), 1f);
        railride.pelvis.localPosition = Vector3.Slerp(railride.pelvis.localPosition, new Vector3(railride.pelvis.localPosition.x, railride.pelvis.localPosition.y, -0.055f - curAngularRR / 200), 1f);
        // The pelvis sits 0.01 below def's pelvis, plus one unit per 120 degrees of lean in either
        // direction.
        railride.pelvis.position = Vector3.Slerp(railride.pelvis.position, new Vector3(railride.pelvis.position.x, def.pelvis.position.y - 0.01f - Mathf.Abs(curAngularRR /120), railride.pelvis.position.z), 1f);
        // With no manual active, the body follows railride's targets, the feet bend toward their
        // targets, and the model pivots on axisRR[0] at angularVelocityRR·90 degrees per second.
        if (cont.manualState == 0 && cont.noseManualState == 0) {
            railride.SPINE(railride.spine, railride.speed);
            railride.HEAD(railride.head, railride.speed);
            railride.PELVIS(railride.pelvis, railride.speed);
			def.IK.solvers.leftFoot.bendModifier =IKSolverLimb.BendModifier.Target;
			def.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;

            trick_model.transform.RotateAround(axisRR[0].position, Vector3.back, Time.deltaTime * angularVelocityRR * 90);
        }
        else if (cont.manualState != 0)
        {
            // In a manual, the foot bend goals manual1.ad[0] and ad[1] shift one unit per 80
            // degrees of lean, and the pivot moves to axisRR[1]. A nose manual pivots on
            // axisRR[2].
            manual1.ad[0].localPosition = Vector3.Lerp(manual1.ad[0].localPosition, new Vector3(-0.438f + curAngularRR / 80, manual1.ad[0].localPosition.y, manual1.ad[0].localPosition.z), 1f);
            manual1.ad[1].localPosition = Vector3.Lerp(manual1.ad[1].localPosition, new Vector3(-0.459f + curAngularRR / 80, manual1.ad[1].localPosition.y, manual1.ad[1].localPosition.z), 1f);
            trick_model.transform.RotateAround(axisRR[1].position, Vector3.back, Time.deltaTime * angularVelocityRR * 90);
        }
        else
        if (cont.noseManualState != 0)
        {
            trick_model.transform.RotateAround(axisRR[2].position, Vector3.back, Time.deltaTime * angularVelocityRR * 90);
        }
        // On the rail the limbs always go to def's targets, and the cranks ease to rest.
        def.R_H(def.R_hand, 1 / Time.deltaTime, 2);
        def.L_H(def.L_hand, 1 / Time.deltaTime, 2);
        def.R_F(def.R_leg, 1 / Time.deltaTime);
        def.L_F(def.L_leg, 1 / Time.deltaTime);
        CrankToDefault();
    }

    /// <summary>
    /// Leans the rider for a manual (manualState) or nose manual (noseManualState) and sets
    /// last_trick to -1, which makes TargetDefault keep most def.b slots. A state of 1 with pelvis
    /// IK weight below 0.5 uses bunny1's body targets. Once the weight reaches 0.5 the state
    /// latches to 2 and manual1 or nosemanual1 targets take over. A manual state takes precedence
    /// over a nose manual.
    /// </summary>
    public virtual void Manual() {
		last_trick = -1;
        if (cont.manualState == 1 && !(IK2.solvers.pelvis.positionWeight >= 0.5f))
        {
            manual1.HEAD(bunny1.head, bunny1.speed);
            manual1.PELVIS(bunny1.pelvis, bunny1.speed);
            manual1.SPINE(bunny1.spine, bunny1.speed);
            // Crank tilt by bike and stance: bike 2 always adds 20 degrees on x. Other bikes add
            // 30 for standLeg 1 and subtract 30 otherwise, lerped at 5·deltaTime.
            if (cont.standLeg == 1) {
                if (cont.currentBike == 2)
                    crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(defCrank.eulerAngles.x + 20, defCrank.eulerAngles.y, defCrank.eulerAngles.z), Time.deltaTime * 5);
                else
                    crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(defCrank.eulerAngles.x + 30, defCrank.eulerAngles.y, defCrank.eulerAngles.z), Time.deltaTime * 5);
            } else
            {
                if (cont.currentBike == 2)
                    crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(defCrank.eulerAngles.x + 20, defCrank.eulerAngles.y, defCrank.eulerAngles.z), Time.deltaTime * 5);
                else
                    crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(defCrank.eulerAngles.x - 30, defCrank.eulerAngles.y, defCrank.eulerAngles.z), Time.deltaTime * 5);
            
                }
            // Pedals ease to rest at 6·deltaTime per frame, the same rate as CrankToDefault.
            crank[1].localRotation = Quaternion.Slerp(crank[1].localRotation, defPedal, 0.3f*Time.deltaTime*20);
            crank[2].localRotation = Quaternion.Slerp(crank[2].localRotation, defPedalR, 0.3f * Time.deltaTime * 20);
        }
        else if(cont.manualState > 0)
        {
            // Also reached with manualState 1 once the pelvis weight is 0.5 or more, and from then
            // on the state stays 2.
            cont.manualState = 2;
            manual1.HEAD(manual1.head, manual1.speed);
            manual1.PELVIS(manual1.pelvis, manual1.speed);
            manual1.SPINE(manual1.spine, manual1.speed);
            if (cont.standLeg == 1)
            {
                if (cont.currentBike == 2)
                    crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(defCrank.eulerAngles.x + 20, defCrank.eulerAngles.y, defCrank.eulerAngles.z), Time.deltaTime * 5);
                else
                    crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(defCrank.eulerAngles.x + 30, defCrank.eulerAngles.y, defCrank.eulerAngles.z), Time.deltaTime * 5);
            }
            else
            {
                if (cont.currentBike == 2)
                    crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(defCrank.eulerAngles.x + 20, defCrank.eulerAngles.y, defCrank.eulerAngles.z), Time.deltaTime * 5);
                else
                    crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(defCrank.eulerAngles.x - 30, defCrank.eulerAngles.y, defCrank.eulerAngles.z), Time.deltaTime * 5);

            }
            crank[1].localRotation = Quaternion.Slerp(crank[1].localRotation, defPedal, 0.3f * Time.deltaTime * 20);
            crank[2].localRotation = Quaternion.Slerp(crank[2].localRotation, defPedalR, 0.3f * Time.deltaTime * 20);
            // Off a rail the feet bend toward their targets. On a rail they bend toward
            // manual1.ad[0] and ad[1], which RailRide shifts with the lean.
            if (cont.triggerRail == 0)
            {
                def.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
                def.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
            }
            else
            {
                def.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Goal;
                def.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Goal;
                def.IK.solvers.rightFoot.bendGoal = manual1.ad[0];
                def.IK.solvers.leftFoot.bendGoal = manual1.ad[1];
            }
        }
        else if (cont.noseManualState == 1 && !(IK2.solvers.pelvis.positionWeight >= 0.5f))
        {
            bunny1.HEAD(bunny1.head, bunny1.speed);
            bunny1.PELVIS(bunny1.pelvis, bunny1.speed);
            bunny1.SPINE(bunny1.spine, bunny1.speed);
        }
        else if (cont.noseManualState > 0)
        {
            cont.noseManualState = 2;
            nosemanual1.HEAD(nosemanual1.head, nosemanual1.speed);
            nosemanual1.PELVIS(nosemanual1.pelvis, nosemanual1.speed);
            nosemanual1.SPINE(nosemanual1.spine, nosemanual1.speed);
            // A nose manual returns the crank to rest instead of tilting it.
            crank[0].localRotation = Quaternion.Slerp(crank[0].localRotation, defCrank, 0.3f * Time.deltaTime * 20);
            crank[1].localRotation = Quaternion.Slerp(crank[1].localRotation, defPedal, 0.3f * Time.deltaTime * 20);
            crank[2].localRotation = Quaternion.Slerp(crank[2].localRotation, defPedalR, 0.3f * Time.deltaTime * 20);
        }
        // Hands and feet stay on def's targets in every manual state.
        def.R_H(def.R_hand, 1 / Time.deltaTime, 2);
        def.L_H(def.L_hand, 1 / Time.deltaTime, 2);
        def.R_F(def.R_leg, 1 / Time.deltaTime);
        def.L_F(def.L_leg, 1 / Time.deltaTime);
    }

	/// <summary>
	/// Shifts pelvis and spine between two ride poses by crank angle, at a rate proportional to the
	/// rear wheel rpm of the current frame in cont.Parse.result: 0.001·rpm/50, so 500 rpm gives
	/// 0.01. This applies before the first jump (unless trigger is -1) or when cont.ride is 1. It
	/// sets cont.ride to 1 whenever Wrap is off.
	/// </summary>
	public virtual void Ride()
    {
        if(firstJump == false && cont.trigger !=-1 || cont.ride ==1)
        {
        // Crank x at 270 or more uses ride.ad[0] and ad[1]. Crank x at 90 or less uses ad[2] and
        // ad[3], except when z is exactly 170. The z tests only split cases that pick the same
        // targets. Any other angle falls back to def at 0.5.
        if (crank[0].localRotation.eulerAngles.x >= 270 && crank[0].localRotation.eulerAngles.z > 170)
        {
                def.PELVIS(ride.ad[0], 0.001f * cont.Parse.result[cont.currentFrame].WheelRrpm / 50);
                def.SPINE(ride.ad[1], 0.001f * cont.Parse.result[cont.currentFrame].WheelRrpm / 50);
            }
            else if (crank[0].localRotation.eulerAngles.x >= 270 && crank[0].localRotation.eulerAngles.z < 180)
            {
                def.PELVIS(ride.ad[0], 0.001f * cont.Parse.result[cont.currentFrame].WheelRrpm / 50);
                def.SPINE(ride.ad[1], 0.001f * cont.Parse.result[cont.currentFrame].WheelRrpm / 50);
            }
            else if (crank[0].localRotation.eulerAngles.x <= 90 && crank[0].localRotation.eulerAngles.z < 170)
            {
                def.PELVIS(ride.ad[2], 0.001f * cont.Parse.result[cont.currentFrame].WheelRrpm / 50);
                def.SPINE(ride.ad[3], 0.001f * cont.Parse.result[cont.currentFrame].WheelRrpm / 50);
            }
            else if (crank[0].localRotation.eulerAngles.x <= 90 && crank[0].localRotation.eulerAngles.z > 170)
            {
                def.PELVIS(ride.ad[2], 0.001f * cont.Parse.result[cont.currentFrame].WheelRrpm / 50);
                def.SPINE(ride.ad[3], 0.001f * cont.Parse.result[cont.currentFrame].WheelRrpm / 50);
            }
            else
            {
                def.PELVIS(def.pelvis, 0.5f);
                def.SPINE(def.spine, 0.5f);
            }
        }
        // The head follows ride.head only before the first jump or while cont.ride is 1.
        if (firstJump == false || cont.ride ==1)
            def.HEAD(ride.head, 0.5f);
		def.R_F (def.R_leg, 1/Time.deltaTime);
		def.L_F (def.L_leg, 1/Time.deltaTime);
		def.R_H (def.R_hand, 1/Time.deltaTime,1);
		def.L_H (def.L_hand, 1/Time.deltaTime,1);
        if (cont.Wrap == false)
            cont.ride = 1;
    }

    /// <summary>
    /// Turns the head toward one of def.ad[1] to ad[7] once a spin (cont.num_spin) passes its angle
    /// threshold, at a fixed rate per spin kind. The first such frame turns head_def off and clears
    /// def.b[6]. When no case applies, head_def returns to true unless motWhip is on.
    /// </summary>
    public virtual void HeadSpin()
    {
        // Spins 10 and 100 look at ad[1] once angle_spin_v passes 40. Spin 11 needs 30 and the
        // front wheel up; spin 110 needs only the front wheel up. Both are skipped during trick 7.
        if ((cont.num_spin == 10 && cont.angle_spin_v > 40)||(cont.num_spin == 100 && cont.angle_spin_v > 40))
        {
            if (head_def)
            {
                head_def = false;
                def.b[6] = string.Empty;
            }
            def.HEAD(def.ad[1], 0.1f);
        }
        else
		if ((cont.num_spin == 11 && cont.angle_spin_v > 30 && cont.FGround == false && cont.num_trick != 7)||(cont.num_spin == 110 &&  cont.FGround == false && cont.num_trick != 7) )
        {
            if (head_def)
            {
                head_def = false;
                def.b[6] = string.Empty;
            }
            // 0.08 × 1.6666666 ≈ 0.133. The other spin rates scale the same way: 0.04 gives about
            // 0.067, 0.02 about 0.033, and 0.06 about 0.1.
            def.HEAD(def.ad[2], 0.08f * 1.6666666f);
        }
        else
        if ((cont.num_spin == 12 && cont.angle_spin_h > 30) || (cont.num_spin == 120 && cont.angle_spin_h > 30))
        {
            if (head_def)
            {
                head_def = false;
                def.b[6] = string.Empty;
            }
            def.HEAD(def.ad[3], 0.04f * 1.6666666f);
        }
        else
        if ((cont.num_spin == 13 && cont.angle_spin_h > 30) || (cont.num_spin == 130 && cont.angle_spin_h > 30))
        {
            if (head_def)
            {
                head_def = false;
                def.b[6] = string.Empty;
            }
            def.HEAD(def.ad[5], 0.04f * 1.6666666f);
        }
        else
        if (cont.num_spin == 14 && cont.angle_spin_h > 230)
        {
            if (head_def)
            {
                head_def = false;
                def.b[6] = string.Empty;
            }
            // Spin 14 waits for 230 degrees of horizontal spin, then picks ad[4] or ad[7] by
            // stance.
            if (cont.standLeg == 1)
                def.HEAD(def.ad[4], 0.02f * 1.6666666f);
            else def.HEAD(def.ad[7], 0.02f * 1.6666666f);
        }
        else
        if (cont.num_spin == 15 && cont.angle_spin_h > 90)
        {
            if (head_def)
            {
                head_def = false;
                def.b[6] = string.Empty;
            }
            def.HEAD(def.ad[4], 0.06f * 1.6666666f);
            // Spin 15 also swings the crank toward 215 or 35 degrees on x by stance, at a rate set
            // by superman.speed.
            if (cont.standLeg == 1)
                crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(215, 0, 0), 0.2f * superman.speed * Time.deltaTime);
            else
                crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(35, 0, 0), 0.2f * superman.speed * Time.deltaTime);
        }
        else
        if (!motWhip) head_def = true;
    }

    #region Target trick func
    /// <summary>
    /// Three-phase grab. The right hand reaches for tiregrab.R_hand, then the grab target ad[0],
    /// then returns to def. Each phase ends when CompleteTrick passes its threshold: 0.3, then 0.9,
    /// then 0.2. The left hand stays on def while the body follows tiregrab's targets. The model
    /// and crank tip toward 230 and 215 degrees on x, skipped on bike 5 and bike 3 respectively.
    /// </summary>
    public virtual void TireGrab() {
		if(last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - tiregrab.energy; 
		last_trick = 20;
		fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, defFork, 8*Time.deltaTime);
		motowhip.transform.localRotation = Quaternion.Slerp(motowhip.transform.localRotation, Quaternion.Euler(0, 0, 0),8*Time.deltaTime);
		def.R_F(def.R_leg, 1);
		def.L_F(def.L_leg, 1);
		tiregrab.HEAD (tiregrab.head, 0.008f*tiregrab.speed);
		// Without its own spine target, the default spine is used.
		if (tiregrab.spine == null) tiregrab.SPINE (def.spine, 0.008f*tiregrab.speed); else
		tiregrab.SPINE (tiregrab.spine, 0.008f*tiregrab.speed);
		tiregrab.PELVIS (tiregrab.pelvis, 0.008f*tiregrab.speed);
		def.L_H (def.L_hand, 1,3);
		if (partTireGrab == 0) {
			tiregrab.R_H (tiregrab.R_hand, 0.015f * tiregrab.speed,2);
			// On entering phase 1 the right hand weight drops to 0.2 at once. The 0.9 test in that
			// phase then passes as soon as all four weights are at or below 0.9.
			if (CompleteTrick (0.3f)) {
				partTireGrab = 1;
				tiregrab.R_H (tiregrab.ad [0], 0.025f*tiregrab.speed,2);
				IK2.solvers.rightHand.IKPositionWeight = 0.2f;
			}
		}
		if (partTireGrab == 1) {
			tiregrab.R_H (tiregrab.ad [0], 0.02f*tiregrab.speed,2);
			if (CompleteTrick (0.9f)) partTireGrab = 2;
		}
		if (partTireGrab == 2) {
			tiregrab.R_H (def.R_hand, 0.02f*tiregrab.speed,3);
			if (CompleteTrick (0.2f)) trick = 0;
		}
        // Tipping rates here use tuck_no_hand.speed.
        if (cont.currentBike != 5) trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(230, 0, 0), 0.2f * tuck_no_hand.speed * Time.deltaTime);
        if (cont.currentBike != 3) crank[0].localRotation = Quaternion.Lerp(crank[0].localRotation, Quaternion.Euler(215.0f, 0, 0), 0.2f * tuck_no_hand.speed * Time.deltaTime);
    }
	/// <summary>
	/// Phase and current pitch rate for NothingFront. ResetTrickVariables clears both.
	/// </summary>
	public int partNothingFront;
	public float speedRotationNothingFront;
	/// <summary>
	/// Pitches trick_model forward about its local x in three phases. First it spins up until
	/// angleRotateBikeFlip passes 260. Next it spins slower while drifting back toward defModelPos
	/// until CompleteTrick(0.4). Last it settles rotation, position and limbs until
	/// CompleteTrick(0.1) ends the trick. It uses last_trick 19, the same code as BikeFlip.
	/// </summary>
	public virtual void NothingFront() {
		if(last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - nothingfront.energy; 
		last_trick = 19;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		if (partNothingFront == 0) {
			// Past 120 degrees the model drifts toward ad[0]; before that, toward ad[1].
			if (angleRotateBikeFlip > 120)
				trick_model.transform.position = Vector3.Lerp (trick_model.transform.position, nothingfront.ad [0].position, 0.03f * nothingfront.speed * Time.deltaTime);
			else
				trick_model.transform.position = Vector3.Lerp (trick_model.transform.position, nothingfront.ad [1].position, 0.03f * nothingfront.speed * Time.deltaTime);
			// Mathf.Lerp clamps t = 60·deltaTime, so at 60 fps the rate reaches 5 in one frame.
			// With nothingfront.speed 20 at 60 fps the model turns 5·20/60 ≈ 1.67 degrees per
			// frame, and 260 degrees takes about 156 frames.
			speedRotationNothingFront = Mathf.Lerp (speedRotationNothingFront, 5, 60 * Time.deltaTime);
			trick_model.transform.Rotate (speedRotationNothingFront * nothingfront.speed * Time.deltaTime, 0, 0);
			angleRotateBikeFlip += speedRotationNothingFront * nothingfront.speed * Time.deltaTime;
			// Hands return to def's targets from 240 degrees, ahead of the phase change at 260.
			if (angleRotateBikeFlip > 240) {
				nothingfront.R_H (def.R_hand, 0.035f * nothingfront.speed,3);
				nothingfront.L_H (def.L_hand, 0.035f * nothingfront.speed,3);
			} else {
				nothingfront.R_H (nothingfront.R_hand, 0.035f * nothingfront.speed,3);
				nothingfront.L_H (nothingfront.L_hand, 0.035f * nothingfront.speed,3);
			}
			nothingfront.R_F(nothingfront.R_leg,0.01f * nothingfront.speed);
			nothingfront.L_F(nothingfront.L_leg,0.01f * nothingfront.speed);
			nothingfront.PELVIS (nothingfront.pelvis, 0.01f*nothingfront.speed);
			nothingfront.SPINE (nothingfront.spine, 0.01f*nothingfront.speed);
			nothingfront.HEAD (nothingfront.head, 0.01f*nothingfront.speed);
			if (angleRotateBikeFlip > 260)
				partNothingFront = 1;
		} else if (partNothingFront == 1) {
			speedRotationNothingFront = Mathf.Lerp (speedRotationNothingFront, 2, 40 * Time.deltaTime);
			trick_model.transform.Rotate (speedRotationNothingFront * nothingfront.speed * Time.deltaTime, 0, 0);
			// From phase 1 on, position and rotation recovery use bikeflip.speed.
			trick_model.transform.localPosition = Vector3.Lerp (trick_model.transform.localPosition, defModelPos, 0.04f * bikeflip.speed * Time.deltaTime);
			nothingfront.R_H (def.R_hand, 0.2f*nothingfront.speed,3);
			nothingfront.L_H (def.L_hand, 0.2f*nothingfront.speed,3);
			nothingfront.R_F(nothingfront.R_leg,0.01f * nothingfront.speed);
			nothingfront.L_F(nothingfront.L_leg,0.01f * nothingfront.speed);
			nothingfront.PELVIS (nothingfront.pelvis, 0.01f*nothingfront.speed);
			nothingfront.SPINE (nothingfront.spine, 0.01f*nothingfront.speed);
			nothingfront.HEAD (nothingfront.head, 0.01f*nothingfront.speed);
			if (IK2.solvers.leftHand.IKPositionWeight > 0.35f)
				IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.leftHand.IKPositionWeight, 1, 50 * Time.deltaTime);
			if (IK2.solvers.rightHand.IKPositionWeight > 0.35f)
				IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.rightHand.IKPositionWeight, 1, 50 * Time.deltaTime);
			if (CompleteTrick(0.4f))
				partNothingFront = 2;
		} else 
		{
			trick_model.transform.localPosition = Vector3.Lerp (trick_model.transform.localPosition, defModelPos, 0.1f * bikeflip.speed * Time.deltaTime);
			trick_model.transform.localRotation = Quaternion.Lerp (trick_model.transform.localRotation, defTrick_model, 0.12f * bikeflip.speed * Time.deltaTime);
			nothingfront.R_H (def.R_hand, 5*nothingfront.speed,3);
			nothingfront.L_H (def.L_hand, 5*nothingfront.speed,3);
			nothingfront.R_F(def.R_leg,0.005f * nothingfront.speed);
			nothingfront.L_F(def.L_leg,0.005f * nothingfront.speed);
			nothingfront.PELVIS (def.pelvis, 0.01f*nothingfront.speed);
			nothingfront.SPINE (def.spine, 0.01f*nothingfront.speed);
			nothingfront.HEAD (def.head, 0.01f*nothingfront.speed);
			// Hand weights above 0.35 and foot weights above 0.25 climb to 1 at rates scaled by
			// bikeflip.speed. Lower ones are left for the release test below.
			if (IK2.solvers.leftHand.IKPositionWeight > 0.35f)
				IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.leftHand.IKPositionWeight, 1, 0.6f * bikeflip.speed * Time.deltaTime);
			if (IK2.solvers.rightHand.IKPositionWeight > 0.35f)
				IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.rightHand.IKPositionWeight, 1, 0.6f * bikeflip.speed * Time.deltaTime);
			if (IK2.solvers.leftFoot.IKPositionWeight > 0.25f)
				IK2.solvers.leftFoot.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.leftFoot.IKPositionWeight, 1, 0.2f * bikeflip.speed * Time.deltaTime);
			if (IK2.solvers.rightFoot.IKPositionWeight > 0.25f)
				IK2.solvers.rightFoot.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.rightFoot.IKPositionWeight, 1, 0.2f * bikeflip.speed * Time.deltaTime);
			if (CompleteTrick (0.1f))
				trick = 0;
		}
    } 

	/// <summary>
	/// BikeFlip phase. ResetTrickVariables clears it.
	/// </summary>
	public int partBikeFlip;
	/// <summary>
	/// angleRotateBikeFlip accumulates pitch for both BikeFlip and NothingFront and is cleared in
	/// ResetTrickVariables. speedRotationBikeFlip holds BikeFlip's current pitch rate.
	/// </summary>
	public float angleRotateBikeFlip, speedRotationBikeFlip;
	/// <summary>
	/// Pitches trick_model backward in three phases. First it rotates until 180 degrees are
	/// counted. Next it slerps back toward defTrick_model and moves toward ad[1] until within 40
	/// degrees of rest. Last it settles position, rotation and all IK weights until
	/// CompleteTrick(0) ends the trick and clears jPositionTrick.
	/// </summary>
	public virtual void BikeFlip() {
		if(last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - bikeflip.energy; 
		last_trick = 19;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		if (partBikeFlip == 0) {
			trick_model.transform.position = Vector3.Lerp (trick_model.transform.position, bikeflip.ad [0].position, 0.01f * bikeflip.speed * Time.deltaTime);
			// Hands go to bikeflip's targets only while the model pitch differs from rest by more
			// than 30 degrees. Mathf.DeltaAngle makes the comparison ignore the 0/360 wrap.
			if (Mathf.Abs (Mathf.DeltaAngle(trick_model.transform.localRotation.eulerAngles.x, defTrick_model.eulerAngles.x)) > 30) {
				bikeflip.R_H (bikeflip.R_hand, 0.01f * bikeflip.speed,3);
				bikeflip.L_H (bikeflip.L_hand, 0.01f * bikeflip.speed,3);
			} else {
				def.R_H (def.R_hand, 0.01f*bikeflip.speed,3);
				def.L_H (def.L_hand, 0.01f*bikeflip.speed,3);
			}
            bikeflip.L_F(bikeflip.L_leg, 0.01f * bikeflip.speed);
            bikeflip.R_F(bikeflip.R_leg, 0.01f * bikeflip.speed);
            bikeflip.HEAD (bikeflip.head, 0.008f*bikeflip.speed);
			bikeflip.SPINE (bikeflip.spine, 0.008f*bikeflip.speed);
			bikeflip.PELVIS (bikeflip.pelvis, 0.008f*bikeflip.speed);
			// The rate heads for -5, so Rotate turns the model backward, and subtracting the rate
			// makes angleRotateBikeFlip grow.
			speedRotationBikeFlip = Mathf.Lerp (speedRotationBikeFlip, -5, 60 * Time.deltaTime);
			trick_model.transform.Rotate (speedRotationBikeFlip * bikeflip.speed * Time.deltaTime, 0, 0);
			angleRotateBikeFlip -= speedRotationBikeFlip * bikeflip.speed * Time.deltaTime;
			if (angleRotateBikeFlip > 180)
				partBikeFlip = 1;
		} else if (partBikeFlip == 1) {
			trick_model.transform.localRotation = Quaternion.Slerp (trick_model.transform.localRotation, defTrick_model, 0.05f * bikeflip.speed * Time.deltaTime);
			trick_model.transform.position = Vector3.Lerp (trick_model.transform.position, bikeflip.ad [1].position, 0.007f * bikeflip.speed * Time.deltaTime);
			bikeflip.R_H (def.R_hand, 0.01f*bikeflip.speed,3);
			bikeflip.L_H (tobogann.L_hand, 0.1f*bikeflip.speed,3);
            bikeflip.L_F(bikeflip.L_leg, 0.01f * bikeflip.speed);
            bikeflip.R_F(bikeflip.R_leg, 0.01f * bikeflip.speed);
            bikeflip.HEAD (bikeflip.head, 0.008f*bikeflip.speed);
			bikeflip.SPINE (bikeflip.spine, 0.008f*bikeflip.speed);
			bikeflip.PELVIS (bikeflip.pelvis, 0.008f*bikeflip.speed);
			if (Mathf.Abs (Mathf.DeltaAngle(trick_model.transform.localRotation.eulerAngles.x, defTrick_model.eulerAngles.x)) < 40) {
				// All seven def.b slots are cleared on entering phase 2.
				partBikeFlip = 2; def.b[0] = string.Empty; def.b[1] = string.Empty; def.b[2] = string.Empty;
				def.b[3] = string.Empty; def.b[4]= string.Empty; def.b[5]= string.Empty; def.b[6]= string.Empty;
			}
		} else if (partBikeFlip == 2) {
			trick_model.transform.localRotation = Quaternion.Slerp (trick_model.transform.localRotation, defTrick_model, 0.05f * bikeflip.speed * Time.deltaTime);
			trick_model.transform.localPosition = Vector3.Lerp (trick_model.transform.localPosition, defModelPos, 0.2f * bikeflip.speed * Time.deltaTime);
			bikeflip.R_H (def.R_hand, 0.02f*bikeflip.speed,2);
			bikeflip.L_H (def.L_hand, 0.02f*bikeflip.speed,2);
            bikeflip.L_F(def.L_leg, 0.005f * bikeflip.speed);
            bikeflip.R_F(def.R_leg, 0.005f * bikeflip.speed);
            bikeflip.HEAD (def.head, 0.003f*bikeflip.speed);
			bikeflip.SPINE (def.spine, 0.04f*bikeflip.speed);
			bikeflip.PELVIS (def.pelvis, 0.02f*bikeflip.speed);
			if (IK2.solvers.leftHand.IKPositionWeight > 0.2f)
				IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.leftHand.IKPositionWeight, 1, 0.4f * bikeflip.speed * Time.deltaTime);
			if (IK2.solvers.rightHand.IKPositionWeight > 0.2f)
				IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.rightHand.IKPositionWeight, 1, 0.4f * bikeflip.speed * Time.deltaTime);
			if (IK2.solvers.leftFoot.IKPositionWeight > 0.2f)
				IK2.solvers.leftFoot.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.leftFoot.IKPositionWeight, 1, 0.4f * bikeflip.speed * Time.deltaTime);
			if (IK2.solvers.rightFoot.IKPositionWeight > 0.2f)
				IK2.solvers.rightFoot.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.rightFoot.IKPositionWeight, 1, 0.4f * bikeflip.speed * Time.deltaTime);
			if (IK2.solvers.spine.IKPositionWeight > 0.2f) 
				IK2.solvers.spine.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.spine.IKPositionWeight, 1, 30 * Time.deltaTime);
			// CompleteTrick(0) passes only when all four limb weights are at or below 0.
			// jPositionTrick is cleared together with trick.
			if (CompleteTrick(0))
			{
				cont.jPositionTrick = 0; trick = 0;
			}
		}
    }

    /// <summary>
    /// Holds the model tipped to 230 on x (keeping rest y and z), the right leg on grizzly's
    /// target, and the crank pulled toward -80 degrees, with pedal 1 following the crank per bike
    /// type. It ends once CompleteTrick(0.5) passes and jPositionTrick is no longer 17.
    /// </summary>
    public virtual void Grizzly()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - grizzly.energy; 
		last_trick = 17;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		def.R_H(def.R_hand, 1/Time.deltaTime, 3);
		def.L_H (def.L_hand, 1/Time.deltaTime, 3);
		def.L_F (def.L_leg, 1/Time.deltaTime);
		trick_model.transform.localRotation = Quaternion.Lerp(trick_model.transform.localRotation, Quaternion.Euler(230, defTrick_model.eulerAngles.y, defTrick_model.eulerAngles.z), 0.08f * grizzly.speed * Time.deltaTime);
		grizzly.R_F (grizzly.R_leg, 0.02f*grizzly.speed);
		grizzly.HEAD (grizzly.head, 0.008f*grizzly.speed);
		grizzly.SPINE (grizzly.spine, 0.008f*grizzly.speed);
		grizzly.PELVIS (grizzly.pelvis, 0.008f*grizzly.speed);
        // MoveTowardsAngle steps 0.036·speed·60·deltaTime degrees, about 0.036·speed per frame at
        // 60 fps, using cancan.speed. Bike 3 turns the crank about y.
        if(cont.currentBike != 3) crank[0].localRotation = Quaternion.Euler(Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, -80, 0.036f * cancan.speed * 60 * Time.deltaTime) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
        else
        if (cont.currentBike == 3) crank[0].localRotation = Quaternion.Euler(crank[0].localRotation.eulerAngles.x, Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.y, -80, 0.036f * cancan.speed * 60 * Time.deltaTime), crank[0].localRotation.eulerAngles.z);
        // Pedal 1 z is set from crank x minus 90 on bikes 1 and 4, from crank z minus 180 on bike
        // 2, and stepped toward 0 on bike 3.
        if (cont.currentBike == 1 || cont.currentBike == 4)
        {
            crank[1].localRotation = Quaternion.Euler(crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x - 90);
        }
        else if (cont.currentBike == 2)
        {
            crank[1].localRotation = Quaternion.Euler(crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z - 180);
        }
        else if (cont.currentBike == 3)
            crank[1].localRotation = Quaternion.Euler(crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(crank[1].localRotation.eulerAngles.z, 0, 0.036f * cancan.speed * 60 * Time.deltaTime));
        if (CompleteTrick(0.5f)) if (cont.jPositionTrick != 17) trick = 0;
    }

	/// <summary>
	/// Swings the left leg across in the can phases while the right foot, hands, bars and model are
	/// held at default. With can at 0 the foot moves to ad[0] until its weight passes 0.3. With can
	/// at 1 it moves to cancan.L_leg until the limbs release. With can at 2 the body returns to def
	/// and the foot goes back to ad[0], ending the trick once the left foot weight passes 0.3.
	/// </summary>
	public virtual void CanCan()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - cancan.energy; 
		last_trick = 16;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		def.R_H(def.R_hand, 1/Time.deltaTime, 2);
		def.L_H (def.L_hand, 1/Time.deltaTime, 3);
		fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, defFork, 8*Time.deltaTime);
		motowhip.transform.localRotation = Quaternion.Slerp(motowhip.transform.localRotation, Quaternion.Euler(0, 0, 0),8*Time.deltaTime);
		trick_model.transform.localRotation = Quaternion.Slerp (trick_model.transform.localRotation, defTrick_model, 8 * Time.deltaTime);
		if (can < 2) {
			cancan.HEAD (cancan.head, (0.008f*cancan.speed));
			cancan.SPINE (cancan.spine, (0.008f*cancan.speed));
			cancan.PELVIS (cancan.pelvis, (0.008f*cancan.speed));
			def.R_F(def.R_leg, 1);
			// The ad[0] step is skipped when cancan.b[3] already holds L_leg's name.
			if (cancan.b[3] != cancan.L_leg.name&&can==0)
            {
				cancan.L_F (cancan.ad [0], 0.045f * cancan.speed);
				if (IK2.solvers.leftFoot.IKPositionWeight > 0.3f)
					can=1;
			} else
            {
				cancan.L_F (cancan.L_leg, 0.015f*cancan.speed);
				// While jPositionTrick equals trick, can stays at 1 and the pose is held.
				if (CompleteTrick (0.3f) && cont.jPositionTrick != trick)
					can = 2;
			}
            if (cont.currentBike != 3) crank[0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, 80, 0.036f*cancan.speed*60 * Time.deltaTime) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
            else
            if (cont.currentBike == 3) crank[0].localRotation = Quaternion.Euler(crank[0].localRotation.eulerAngles.x, Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.y, 80, 0.036f * cancan.speed * 60 * Time.deltaTime), crank[0].localRotation.eulerAngles.z);
            // Pedal 2 z follows the crank: x minus 90 on bikes 1, 4 and 7, z plus 180 on bike 2,
            // stepped toward 0 on bike 3.
            if (cont.currentBike == 1 ||cont.currentBike == 4 || cont.currentBike == 7) {
				crank [2].localRotation = Quaternion.Euler(crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank [0].localRotation.eulerAngles.x-90);
			} else 
			if(cont.currentBike == 2){
				crank [2].localRotation = Quaternion.Euler (crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z+180);
			}
			else if (cont.currentBike == 3)
                crank[2].localRotation = Quaternion.Euler(crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(crank[2].localRotation.eulerAngles.z, 0, 0.036f * cancan.speed * 60 * Time.deltaTime));
        } else
        {
			// Phase 2. can is kept at 2 for the rest of this trick.
			cancan.HEAD (def.head, (0.008f*cancan.speed));
			cancan.SPINE (def.spine, (0.008f*cancan.speed));
			cancan.PELVIS (def.pelvis, (0.008f*cancan.speed));
			can = 2;
			def.R_F(def.R_leg, 1/Time.deltaTime);
			cancan.L_F(cancan.ad[0], 0.045f*cancan.speed);
			if (IK2.solvers.leftFoot.IKPositionWeight > 0.3f)
				trick = 0;
		}
    }
		
	/// <summary>
	/// Twists the model toward fixed Euler angles and turns the bars toward 178 or -178 degrees,
	/// mirrored by stance. standLeg other than 1 uses turndown.ad[0] to ad[4] for the body instead
	/// of the named targets. The trick ends once the fork z passes its threshold and jPositionTrick
	/// differs from trick.
	/// </summary>
	public virtual void TurnDown()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - turndown.energy; 
		last_trick = 15;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		turndown.R_H(def.R_hand, 1/Time.deltaTime, 3);
		turndown.L_H (def.L_hand, 1/Time.deltaTime, 3);
        if (cont.standLeg == 1)
        {
            turndown.PELVIS(turndown.pelvis, 0.015f * turndown.speed);
            turndown.SPINE(turndown.spine, 0.008f * turndown.speed);
            turndown.HEAD(turndown.head, 0.008f * turndown.speed);
            turndown.R_F(turndown.R_leg, 1 / Time.deltaTime);
            turndown.L_F(turndown.L_leg, 1 / Time.deltaTime);
            trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(305, 90, 186), 0.002f * turndown.speed * 100 * Time.deltaTime);
            // Read-modify-write of the fork z Euler. MoveTowardsAngle steps
            // 0.2·speed·100·deltaTime degrees, 20·speed degrees per second.
            float fod = Mathf.MoveTowardsAngle(fork.transform.localRotation.eulerAngles.z, 178, 0.2f * turndown.speed * 100 * Time.deltaTime);
            Quaternion fod1 = fork.transform.localRotation;
            Vector3 fod2 = fod1.eulerAngles;
            fod2.z = fod;
            fod1.eulerAngles = fod2;
            fork.transform.localRotation = fod1;
            if (cont.currentBike != 3) crank[0].localRotation = Quaternion.Slerp(crank[0].localRotation, Quaternion.Euler(-60, 180, 180), 0.002f * turndown.speed * 100 * Time.deltaTime);
            else
            if (cont.currentBike == 3) crank[0].localRotation = Quaternion.Slerp(crank[0].localRotation, Quaternion.Euler(0, 260, 270), 0.002f * turndown.speed * 100 * Time.deltaTime);
            // Fork z is read in 0–360, so 177 is passed just before the 178 target.
            if (fork.transform.localRotation.eulerAngles.z > 177)
                if (cont.jPositionTrick != trick)
                    trick = 0;
        }
        else
        {
            turndown.PELVIS(turndown.ad[0], 0.015f * turndown.speed);
            turndown.SPINE(turndown.ad[1], 0.008f * turndown.speed);
            turndown.HEAD(turndown.ad[2], 0.008f * turndown.speed);
            turndown.R_F(turndown.ad[3], 1 / Time.deltaTime);
            turndown.L_F(turndown.ad[4], 1 / Time.deltaTime);
            trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(305, -90, -186), 0.002f * turndown.speed * 100 * Time.deltaTime);
            // -178 reads back as 182 in eulerAngles; the end test below compares against 183.
            float fod = Mathf.MoveTowardsAngle(fork.transform.localRotation.eulerAngles.z, -178, 0.15f * turndown.speed * 100 * Time.deltaTime);
            Quaternion fod1 = fork.transform.localRotation;
            Vector3 fod2 = fod1.eulerAngles;
            fod2.z = fod;
            fod1.eulerAngles = fod2;
            fork.transform.localRotation = fod1;
            if (cont.currentBike != 3) crank[0].localRotation = Quaternion.Euler(Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, 70, 0.25f * turndown.speed * 100 * Time.deltaTime), crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
            else
            if (cont.currentBike == 3) crank[0].localRotation = Quaternion.Slerp(crank[0].localRotation, Quaternion.Euler(0, 80, 90), 0.002f * turndown.speed * 100 * Time.deltaTime);
            if (fork.transform.localRotation.eulerAngles.z < 183)
                if (cont.jPositionTrick != trick)
                    trick = 0;
        }
    }

    /// <summary>
    /// On its first frame it charges energy and resets can to 0. With can at 0 the whole body moves
    /// to nfcancan's pose (ad[0] to ad[4] for standLeg other than 1) and the model slerps toward a
    /// stance-mirrored twist. When CompleteTrick(0.3) passes and jPositionTrick differs, can
    /// becomes 1 and def's state is cleared with nullB. With can at 1 the model and def's pose
    /// return until CompleteTrick(0.2) ends the trick.
    /// </summary>
    public virtual void NoFootCanCan()
    {
        if (last_trick == 0) {cont.E.difEnergy = cont.E.difEnergy - nfcancan.energy; can = 0;}
		last_trick = 14;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		nfcancan.R_H(nfcancan.R_hand, 1/Time.deltaTime, 3);
		nfcancan.L_H (nfcancan.L_hand, 1/Time.deltaTime, 3);
		fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, defFork, 10*Time.deltaTime);
		if (can == 0) {
            if (cont.standLeg == 1)
            {
                nfcancan.HEAD(nfcancan.head, 0.008f * nfcancan.speed);
                nfcancan.SPINE(nfcancan.spine, 0.008f * nfcancan.speed);
                nfcancan.PELVIS(nfcancan.pelvis, 0.008f * nfcancan.speed);
                nfcancan.R_F(nfcancan.R_leg, 0.008f * nfcancan.speed);
                nfcancan.L_F(nfcancan.L_leg, 0.008f * nfcancan.speed);
                // Slerp t = 0.001·speed·100·deltaTime, that is 0.1·speed per second.
                trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(310, 255, 155), 0.001f * nfcancan.speed * 100 * Time.deltaTime);
            }
            else
            {
                nfcancan.HEAD(nfcancan.ad[0], 0.008f * nfcancan.speed);
                nfcancan.SPINE(nfcancan.ad[1], 0.008f * nfcancan.speed);
                nfcancan.PELVIS(nfcancan.ad[2], 0.008f * nfcancan.speed);
                nfcancan.R_F(nfcancan.ad[3], 0.008f * nfcancan.speed);
                nfcancan.L_F(nfcancan.ad[4], 0.008f * nfcancan.speed);
                trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(310, -255, -155), 0.001f * nfcancan.speed * 100 * Time.deltaTime);
            }

            if (CompleteTrick(0.3f) && cont.jPositionTrick != trick)
            {
                can = 1;
                def.nullB();
            }
        }
        else {
			trick_model.transform.localRotation = Quaternion.Lerp(trick_model.transform.localRotation, defTrick_model, 8*Time.deltaTime);
			def.play(head_def, 1,2);
			if(CompleteTrick(0.2f))trick=0;
		}
    }

	/// <summary>
	/// Plays nothing's pose, eases fork, bars and model rotation back, and slides trick_model
	/// forward on local z at 0.45 per second. Once that z passes 0.5 the rider dies; from z 0 this
	/// takes about 1.1 s. The trick can end sooner, when CompleteTrick(0.3) passes and
	/// jPositionTrick differs.
	/// </summary>
	public virtual void Nothing()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - nothing.energy; 
		last_trick = 12;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;		
		nothing.play(true,nothing.speed*0.004f, 2);
		fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, defFork, 10*Time.deltaTime);
		motowhip.transform.localRotation = Quaternion.Slerp (motowhip.transform.localRotation, Quaternion.Euler (0, 0, 0), 2 * Time.deltaTime);
		trick_model.transform.localRotation = Quaternion.Slerp (trick_model.transform.localRotation, defTrick_model, 8*Time.deltaTime);
		if(CompleteTrick(0.3f))if(cont.jPositionTrick != trick)trick=0;
		// The slide is added after the end test, so it happens on the last frame as well.
		trick_model.transform.localPosition = new Vector3(trick_model.transform.localPosition.x,trick_model.transform.localPosition.y, trick_model.transform.localPosition.z+0.45f*Time.deltaTime);	
        if (trick_model.transform.localPosition.z > 0.5f)
            cont.dead.death = true;
    }

	/// <summary>
	/// Turns the bars (motowhip toward ±80 yaw) and the fork by stance while limbs follow unturn's
	/// targets, using ad[1] to ad[7] when standLeg is not 1. Pedals are set from the crank angle.
	/// While the right hand weight is above 0.2, the right arm bends toward unturn.ad[0].
	/// </summary>
	public virtual void Unturn()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - unturn.energy; 
		last_trick = 11;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		if (def.IK.solvers.rightHand.IKPositionWeight > 0.2f) {
			unturn.IK.solvers.rightHand.bendModifier = IKSolverLimb.BendModifier.Goal;
			unturn.IK.solvers.rightHand.bendGoal = unturn.ad [0];
		}
		// The end test runs before this frame's pose calls.
		if(CompleteTrick(0.4f))if(cont.jPositionTrick != trick)trick=0;
		if (cont.standLeg != 1) {
			unturn.R_F (unturn.ad[1], 0.016f*unturn.speed);
			unturn.L_F (unturn.ad[2], 1/Time.deltaTime);
            unturn.R_H(unturn.ad[3], 1/Time.deltaTime, 2);
            unturn.L_H(unturn.ad[4], 2, 2);
            unturn.HEAD (unturn.ad[5], 0.008f*unturn.speed);
			unturn.SPINE (unturn.ad[6], 0.008f*unturn.speed);
			unturn.PELVIS (unturn.ad[7], 0.01f*unturn.speed);
			motowhip.transform.localRotation = Quaternion.Slerp (motowhip.transform.localRotation, Quaternion.Euler (0, 80, -95), 0.002f * unturn.speed * 100 * Time.deltaTime);
			fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, 0, 20), 0.002f * unturn.speed * 100 * Time.deltaTime);
			// Pedal 1 copies the crank angle (x, or y on bike 3), plus 180 in the standLeg 1
			// branch below. Pedal 2 is fixed at 324 on z.
			if (cont.currentBike < 3 || cont.currentBike == 4) {
				crank [1].localRotation = Quaternion.Euler (crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank [0].localRotation.eulerAngles.x);
				crank [2].localRotation = Quaternion.Euler (crank[2].localRotation.eulerAngles.x, crank [2].localRotation.eulerAngles.y, 324);
			} else if(cont.currentBike == 3){
				crank [1].localRotation = Quaternion.Euler (crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank [0].localRotation.eulerAngles.y);
				crank [2].localRotation = Quaternion.Euler (crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, 324);
			}
		}
		else
        {
			unturn.R_F(unturn.R_leg, 1/Time.deltaTime);
			unturn.L_F (unturn.L_leg, 0.18f*unturn.speed);
			unturn.R_H(unturn.R_hand, 2, 2);
			unturn.L_H(unturn.L_hand, 1/Time.deltaTime, 2);
			unturn.HEAD (unturn.head, 0.004f*unturn.speed);
			unturn.SPINE (unturn.spine, 0.004f*unturn.speed);
			unturn.PELVIS (unturn.pelvis, 0.006f*unturn.speed);
			motowhip.transform.localRotation = Quaternion.Slerp (motowhip.transform.localRotation, Quaternion.Euler (0, -80, 95), 0.002f * unturn.speed * 100 * Time.deltaTime);
			fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, 0, -20), 0.002f * unturn.speed * 100 * Time.deltaTime);
			if (cont.currentBike < 3 || cont.currentBike == 4) {
				crank [0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, -10, 0.036f*unturn.speed*100 * Time.deltaTime) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
				crank [1].localRotation = Quaternion.Euler (crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank [0].localRotation.eulerAngles.x + 180);
				crank [2].localRotation = Quaternion.Euler (crank[2].localRotation.eulerAngles.x, crank [2].localRotation.eulerAngles.y, 324);
			} else if(cont.currentBike == 3){
				crank [0].localRotation = Quaternion.Euler (crank[0].localRotation.eulerAngles.x, Mathf.MoveTowardsAngle (crank[0].localRotation.eulerAngles.y, -10, 0.036f * unturn.speed * 100 * Time.deltaTime), crank[0].localRotation.eulerAngles.z);
				crank [1].localRotation = Quaternion.Euler (crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank [0].localRotation.eulerAngles.y + 180);
				crank [2].localRotation = Quaternion.Euler (crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, 324);
			}
		}
    }

	/// <summary>
	/// Swings the bars sideways (motowhip toward ±70 yaw), turns the fork ±30, and sets crank and
	/// pedals per bike type. Limbs follow tabletop's targets, or ad[2] to ad[8] when standLeg is
	/// not 1. The trick ends when motowhip's yaw passes its threshold and jPositionTrick differs.
	/// </summary>
	public virtual void TableTop()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - tabletop.energy; 
		last_trick = 10;
		// Of the two bend modes set here, Goal comes last and stays in force. The bend goals are
		// ad[0]/ad[1] or ad[7]/ad[8] by stance.
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Goal;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Goal;
		tabletop.R_F (tabletop.R_leg, 1/Time.deltaTime);
		tabletop.L_F (tabletop.L_leg, 1/Time.deltaTime);
		if(cont.standLeg ==1) {
			tabletop.IK.solvers.rightFoot.bendGoal = tabletop.ad [0];
			tabletop.IK.solvers.leftFoot.bendGoal = tabletop.ad [1];
            tabletop.R_H(tabletop.R_hand, 1/Time.deltaTime, 2);
            tabletop.L_H(tabletop.L_hand, 1/Time.deltaTime, 2);
            tabletop.HEAD (tabletop.head, 0.008f*tabletop.speed);
			tabletop.SPINE (tabletop.spine, 0.008f*tabletop.speed);
			tabletop.PELVIS (tabletop.pelvis, 0.008f*tabletop.speed);
			motowhip.transform.localRotation = Quaternion.Slerp (motowhip.transform.localRotation, Quaternion.Euler (0, 70, -25), 0.002f* tabletop.speed * 100 * Time.deltaTime);
			fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, 0, -30), 0.002f * tabletop.speed * 100 * Time.deltaTime);
			if (cont.currentBike == 1 || cont.currentBike == 4) {
				// Crank x steps toward -60 at 0.036·speed·100·deltaTime, 3.6·speed degrees per
				// second. The pedals are then set as fixed offsets from the resulting crank x.
				crank [0].localRotation = Quaternion.Euler(Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, -60, 0.036f*tabletop.speed*100 * Time.deltaTime) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
				crank [1].localRotation = Quaternion.Euler (crank [1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x+180);
				crank [2].localRotation = Quaternion.Euler (crank [2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x-90);
			} else if(cont.currentBike == 2) {
				crank [0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, -60, 0.036f*tabletop.speed*100 * Time.deltaTime) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
				crank [1].localRotation = Quaternion.Euler (crank [1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x+90);
				crank [2].localRotation = Quaternion.Euler (crank [2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x-90);
			} else if (cont.currentBike == 3) {
				crank [0].localRotation = Quaternion.Euler (crank[0].localRotation.eulerAngles.x, Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.y, 240, 0.036f*tabletop.speed*100*Time.deltaTime) , crank[0].localRotation.eulerAngles.z);
				crank [1].localRotation = Quaternion.Euler (crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.y+180);
				crank [2].localRotation = Quaternion.Euler (crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.y-0);
			}
			if(motowhip.transform.localRotation.eulerAngles.y > 65)if(cont.jPositionTrick != trick)trick=0;
		}
		else {
			tabletop.IK.solvers.rightFoot.bendGoal = tabletop.ad [7];
			tabletop.IK.solvers.leftFoot.bendGoal = tabletop.ad [8];
            tabletop.R_H(tabletop.ad[2], 1/Time.deltaTime, 2);
            tabletop.L_H(tabletop.ad[3], 1/Time.deltaTime, 2);
            tabletop.HEAD(tabletop.ad[4], 0.008f*tabletop.speed);
			tabletop.SPINE (tabletop.ad[5], 0.008f*tabletop.speed);
			tabletop.PELVIS (tabletop.ad[6], 0.008f*tabletop.speed);
			motowhip.transform.localRotation = Quaternion.Slerp (motowhip.transform.localRotation, Quaternion.Euler (0, -70, 25), 0.002f* tabletop.speed * 100 * Time.deltaTime);
			fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, 0, 30), 0.002f * tabletop.speed * 100 * Time.deltaTime);
			if(cont.currentBike == 1 || cont.currentBike == 4) {
				crank [0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, 50, 0.036f*tabletop.speed*100 * Time.deltaTime) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
				crank [1].localRotation = Quaternion.Euler (crank [1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x-90);
				crank [2].localRotation = Quaternion.Euler (crank [2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x);
			} else
            if (cont.currentBike == 2){
				crank [0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, 50, 0.036f*tabletop.speed*100 * Time.deltaTime) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
				crank [1].localRotation = Quaternion.Euler (crank [1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x+90 + 70);
				crank [2].localRotation = Quaternion.Euler (crank [2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x-90 + 70);
			} else
            if (cont.currentBike == 3) {
				crank [0].localRotation = Quaternion.Euler (crank[0].localRotation.eulerAngles.x, Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.y, 70, 0.036f*tabletop.speed*100 * Time.deltaTime) , crank[0].localRotation.eulerAngles.z);
				crank [1].localRotation = Quaternion.Euler (crank[1].localRotation.eulerAngles.x, crank[1].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.y+180);
				crank [2].localRotation = Quaternion.Euler (crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.y-40);
			}
			// Yaw -70 reads back as 290 in eulerAngles.
			if(motowhip.transform.localRotation.eulerAngles.y < 295)if(cont.jPositionTrick != trick)trick=0;
		}
    }

	/// <summary>
	/// Plays superman2's pose with both hands on its targets. It ends on CompleteTrick(0.4) once
	/// jPositionTrick is no longer 5. It records last_trick 4, the same code as Superman type 1.
	/// </summary>
	public virtual void Superman2()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - superman2.energy; 
		last_trick = 4;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;	
		superman2.L_H (superman2.L_hand, 1/Time.deltaTime, 1);
		superman2.R_H (superman2.R_hand, 1/Time.deltaTime, 1);
		superman2.play (true, 0.008f*superman2.speed, 1);
		if(CompleteTrick(0.4f))if(cont.jPositionTrick != 5)trick=0;
    }

    /// <summary>
    /// Swings a leg over using the shared can phases, as CanCan does. The fork turns toward -40,
    /// the model slerps toward (290, 60, 0), the crank heads for 80, and the left foot moves to
    /// ad[1] and then ad[2]. With can at 2 the body returns to def and the foot goes back to ad[1],
    /// ending once its weight passes 0.3.
    /// </summary>
    public virtual void NacNac()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - nacnac.energy; 
		last_trick = 9;
		def.R_H (def.R_hand, 1/Time.deltaTime,1);
		def.L_H (def.L_hand, 1/Time.deltaTime,1);
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		def.IK.solvers.rightFoot.bendGoal = def.ad[8];
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		def.IK.solvers.leftFoot.bendGoal = def.ad[9];
        nacnac.R_F(def.R_leg, 1 / Time.deltaTime);
        if (can<2)
        {
            float fod = Mathf.MoveTowardsAngle(fork.transform.localRotation.eulerAngles.z, -40, 2 * nacnac.speed * Time.deltaTime);
            Quaternion fod1 = fork.transform.localRotation;
            Vector3 fod2 = fod1.eulerAngles;
            fod2.z = fod;
            fod1.eulerAngles = fod2;
            fork.transform.localRotation = fod1;
            // The slerp t is a fixed 0.00055·speed per frame with no deltaTime factor. The crank
            // below likewise steps 0.036·speed degrees per frame.
            trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(290, 60, 0), 0.00055f * nacnac.speed);
            crank[0].localRotation = Quaternion.Euler(Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, 80, 0.036f * nacnac.speed), crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
            // Pedal 2 follows the crank only on bikes 1 and 2.
            if (cont.currentBike == 1)
            {
                crank[2].localRotation = Quaternion.Euler(crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.x - 100);
            }
            else if (cont.currentBike == 2)
            {
                crank[2].localRotation = Quaternion.Euler(crank[2].localRotation.eulerAngles.x, crank[2].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z + 180);
            }
            nacnac.HEAD(nacnac.head, (0.008f*nacnac.speed));
            nacnac.SPINE(nacnac.spine, (0.008f*nacnac.speed));
            nacnac.PELVIS(nacnac.pelvis, (0.008f*nacnac.speed));
            // The ad[1] step is skipped when nacnac.b[3] already holds ad[2]'s name.
            if (nacnac.b[3] != nacnac.ad[2].name && can == 0)
            {
                nacnac.L_F(nacnac.ad[1], 0.035f * nacnac.speed);
                if (IK2.solvers.leftFoot.IKPositionWeight > 0.3f)
                    can = 1;
            }
            else
            {
                nacnac.L_F(nacnac.ad[2], (0.008f*nacnac.speed));
                if(CompleteTrick(0.3f) && cont.jPositionTrick != trick)
                    can = 2;
            }
        }
        else
        {
            nacnac.HEAD(def.head, (0.008f*nacnac.speed));
            nacnac.SPINE(def.spine, (0.008f*nacnac.speed));
            nacnac.PELVIS(def.pelvis, (0.008f*nacnac.speed));
            can = 2;
            nacnac.L_F(nacnac.ad[1], 0.035f*nacnac.speed);
            if(IK2.solvers.leftFoot.IKPositionWeight > 0.3f)
			trick = 0;
		}
    }

    /// <summary>
    /// Three states driven by cliff and backClif. In the reach, the legs go to cliffhanger's
    /// targets until the right foot weight passes 0.6. In the hang, hands and body go to
    /// cliffhanger's targets until the limbs release and jPositionTrick differs. In the return,
    /// hands go back to def, and once the right hand weight reaches 0.25 the legs snap back and
    /// CompleteTrick(0.3) ends the trick.
    /// </summary>
    public virtual void CliffHanger()
    {
        bool isbike = true;
		// The first frame charges energy and restarts the hang from the reach.
		if (last_trick == 0) {
			cont.E.difEnergy = cont.E.difEnergy - cliffhanger.energy; 
			cliff = false;
			cliffhanger.nullB();
		}
		last_trick = 8;
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		cliffhanger.HEAD(cliffhanger.head, (0.008f*cliffhanger.speed));
		fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, defFork, 10*Time.deltaTime);
		motowhip.transform.localRotation = Quaternion.Slerp (motowhip.transform.localRotation, Quaternion.Euler (0, 0, 0), 2 * Time.deltaTime);
		trick_model.transform.localRotation = Quaternion.Slerp (trick_model.transform.localRotation, defTrick_model, 8*Time.deltaTime);
		// && binds tighter than ||, so this branch runs until cliff is set, and again once
		// backClif is set while jPositionTrick differs from trick.
		if(cliff == false || cont.jPositionTrick != trick && backClif == isbike)
        {
			cliffhanger.PELVIS (cliffhanger.ad[0], 0.012f*cliffhanger.speed);
			cliffhanger.SPINE (cliffhanger.ad[1], 0 * cliffhanger.speed);
            if (backClif == isbike)
            {
                cliffhanger.R_H(def.R_hand, 0.06f * cliffhanger.speed, 2);
                cliffhanger.L_H(def.L_hand, 0.06f * cliffhanger.speed, 2);
                // The legs return at rate 4 only once the right hand weight is 0.25 or more.
                if (cliffhanger.IK.solvers.rightHand.IKPositionWeight >= 0.25f)
                {
                    cliffhanger.R_F(def.R_leg, 4);
                    cliffhanger.L_F(def.L_leg, 4);
                    if (CompleteTrick(0.3f)) trick = 0;
                }
                else
                {
                    cliffhanger.R_F(cliffhanger.R_leg, (0.008f * cliffhanger.speed));
                    cliffhanger.L_F(cliffhanger.L_leg, (0.008f * cliffhanger.speed));
                }
            }
            else
            {
                cliffhanger.R_H(def.R_hand, 1, 2);
                cliffhanger.L_H(def.L_hand, 1, 2);
                cliffhanger.R_F(cliffhanger.R_leg, 0.05f * cliffhanger.speed);
                cliffhanger.L_F(cliffhanger.L_leg, 0.05f * cliffhanger.speed);

                if (cliffhanger.IK.solvers.rightFoot.IKPositionWeight > 0.6f && cliff != isbike) cliff = true;
			}
		} else if (cliff == isbike) {
			cliffhanger.PELVIS (cliffhanger.pelvis, (0.008f*cliffhanger.speed));
			cliffhanger.SPINE (cliffhanger.spine, (0.1f*cliffhanger.speed));
			cliffhanger.R_F (cliffhanger.R_leg, 1/Time.deltaTime);
			cliffhanger.L_F (cliffhanger.L_leg, 1/Time.deltaTime);
			cliffhanger.R_H (cliffhanger.R_hand, 0.015f*cliffhanger.speed,2);
			cliffhanger.L_H (cliffhanger.L_hand, 0.015f*cliffhanger.speed,2);
			// backClif is set only after the limbs release to 0.3 and jPositionTrick no longer
			// equals trick.
			if (CompleteTrick (0.3f) && cont.jPositionTrick != trick)
				backClif = true;
		}
    }

    /// <summary>
    /// Crosses the bars in two phases. In the first, the fork turns toward -160 (standLeg 1) or 160
    /// at 11·speed degrees per second while the body follows xup's targets. Past 150, with
    /// jPositionTrick not 1, barDef switches to the second phase, which plays def's pose and turns
    /// the fork back to 0, ending below 10 degrees.
    /// </summary>
    public virtual void XUp()
    {
        if (barDef == false)
        {
            if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - xup.energy;
            last_trick = 7;
            motowhip.transform.localRotation = Quaternion.Slerp(motowhip.transform.localRotation, Quaternion.Euler(0, 0, 0), 2 * Time.deltaTime);
            trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, defTrick_model, 8 * Time.deltaTime);
            // Quaternion.Slerp clamps t to 1, so t = 3 assigns the stepped rotation outright;
            // MoveTowardsAngle sets the step. Fork z is read in 0–360, so the -160 target appears
            // as 200.
            if (cont.standLeg == 1)
                fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(fork.transform.localRotation.eulerAngles.z, -160, 11 * xup.speed * Time.deltaTime)), 3f);
            else
                fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(fork.transform.localRotation.eulerAngles.z, 160, 11 * xup.speed * Time.deltaTime)), 3f);
            if (Mathf.Abs(Mathf.RoundToInt(fork.transform.localRotation.eulerAngles.z)) > 155)
                if (cont.jPositionTrick != trick)
                    trick = 0;
            def.R_F(def.R_leg, 1 / Time.deltaTime);
            def.L_F(def.L_leg, 1 / Time.deltaTime);
            def.R_H(def.R_hand, 1 / Time.deltaTime, 3);
            def.L_H(def.L_hand, 1 / Time.deltaTime, 3);
            xup.PELVIS(xup.pelvis, (0.018f*xup.speed));
            xup.SPINE(xup.spine, (0.018f*xup.speed));
            xup.HEAD(xup.head, (0.018f*xup.speed));
            if (Mathf.Abs(fork.transform.localRotation.eulerAngles.z) > 150)
                if (cont.jPositionTrick != 1)
                    barDef = true;
        }
        else
        {
            def.play(head_def,2, 2);
            fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(fork.transform.localRotation.eulerAngles.z, 0, 11 * xup.speed * Time.deltaTime)), 3f);
            if (Mathf.Abs(fork.transform.localRotation.eulerAngles.z) < 10)
            {
                trick = 0;
                barDef = false;
            }
        }
    } 

    /// <summary>
    /// Grabs with one hand chosen by stance (right for standLeg 1, left otherwise) while the other
    /// stays on def. The model tips toward 290 on x, and fork and crank turn to stance-specific
    /// angles. The trick ends on CompleteTrick(0.3) once jPositionTrick is no longer 6.
    /// </summary>
    public virtual void Tobogann()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - tobogann.energy; 
		last_trick = 5;
        def.R_F(def.R_leg, 1);
		def.L_F(def.L_leg, 1);
		tobogann.SPINE (tobogann.spine, (0.008f*tobogann.speed));
		tobogann.HEAD (tobogann.head, (0.008f*tobogann.speed));
		tobogann.PELVIS (tobogann.pelvis, (0.008f*tobogann.speed));
		// Slerp t is 0.0005·speed per frame, with no deltaTime factor.
		trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(290, defTrick_model.y, defTrick_model.z), 0.0005f*tobogann.speed);
        if (CompleteTrick(0.3f)) if (cont.jPositionTrick != 6) trick = 0;
		if(cont.standLeg == 1)
        {
			tobogann.L_H (def.L_hand, 1/Time.deltaTime,2);
			tobogann.R_H (tobogann.R_hand, (0.012f*tobogann.speed),2);
			// Once the grabbing hand's weight is above 0.3, it is pushed toward 1 at 20 per
			// second.
			if (IK2.solvers.rightHand.IKPositionWeight > 0.3f)
				IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.rightHand.IKPositionWeight, 1, 20 * Time.deltaTime);
			fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(fork.transform.localRotation.eulerAngles.z, -55, 3.5f * tobogann.speed * Time.deltaTime));
			if (cont.currentBike == 1 || cont.currentBike == 4 || cont.currentBike == 7) {
				crank [0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, defCrank.x + 45, 0.016f*tobogann.speed) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
			} 
			else 
                if (cont.currentBike == 2) {
				crank[0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, defCrank.x + 45, 0.016f*tobogann.speed) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
			} else if (cont.currentBike == 3) {
				crank [0].localRotation = Quaternion.Euler (crank[0].localRotation.eulerAngles.x, Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.y, defCrank.x + 135, 0.016f*tobogann.speed), crank[0].localRotation.eulerAngles.z);
			}
		} else
        {
			tobogann.R_H (def.R_hand, 1/Time.deltaTime,2);
			tobogann.L_H (tobogann.L_hand, (0.012f*tobogann.speed),2);
			if(IK2.solvers.leftHand.IKPositionWeight > 0.3f)
				IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.leftHand.IKPositionWeight, 1, 20 * Time.deltaTime);
			if (cont.currentBike == 1 || cont.currentBike == 4) {
				crank [0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, 315, 0.016f*tobogann.speed) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
			} 
			else 
                if (cont.currentBike == 2) {
				crank[0].localRotation = Quaternion.Euler (Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.x, 315, 0.016f*tobogann.speed) , crank[0].localRotation.eulerAngles.y, crank[0].localRotation.eulerAngles.z);
			} else if (cont.currentBike == 3) {
				crank [0].localRotation = Quaternion.Euler (crank[0].localRotation.eulerAngles.x, Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.y, 315, 0.016f*tobogann.speed), crank[0].localRotation.eulerAngles.z);
			}
			fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(fork.transform.localRotation.eulerAngles.z, 75, 3.5f * tobogann.speed * Time.deltaTime));
		}
    }

    /// <summary>
    /// Sets both hand IK offsets to def.offset.handAir and pulls arms, body and crank into the tuck
    /// pose. The model tips toward 230 on x except on bike 5. The trick ends on CompleteTrick(0.2)
    /// once jPositionTrick differs.
    /// </summary>
    public virtual void tuckNoHand()
    {
        def.offset.rightHand = def.offset.handAir;
        def.offset.leftHand = def.offset.handAir;
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - tuck_no_hand.energy; 
		last_trick = 6;
		fork.transform.localRotation = Quaternion.Slerp(fork.transform.localRotation, defFork, 8*Time.deltaTime);
		motowhip.transform.localRotation = Quaternion.Slerp(motowhip.transform.localRotation, Quaternion.Euler(0, 0, 0),8*Time.deltaTime);
		def.R_F(def.R_leg, 1);
		def.L_F(def.L_leg, 1);
		tuck_no_hand.HEAD (tuck_no_hand.head, (0.008f*tuck_no_hand.speed));
		tuck_no_hand.SPINE (tuck_no_hand.spine, (0.008f*tuck_no_hand.speed));
		tuck_no_hand.PELVIS (tuck_no_hand.pelvis, (0.008f*tuck_no_hand.speed));
		tuck_no_hand.R_H (tuck_no_hand.R_hand, (0.008f*tuck_no_hand.speed),2);
		tuck_no_hand.L_H (tuck_no_hand.L_hand, (0.008f*tuck_no_hand.speed),2);
        if (cont.currentBike != 5) trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(230, 0, 0), 0.2f * tuck_no_hand.speed * Time.deltaTime);
        if (CompleteTrick(0.2f)) if (cont.jPositionTrick != trick) trick = 0;
		if (cont.standLeg == 1) {
			if(cont.currentBike != 3) crank [0].localRotation = Quaternion.Lerp (crank [0].localRotation, Quaternion.Euler (215.0f, 0, 0), 0.2f * tuck_no_hand.speed * Time.deltaTime);
		} else {
			if(cont.currentBike != 3) crank [0].localRotation = Quaternion.Lerp (crank [0].localRotation, Quaternion.Euler (35.0f, 0, 0), 0.2f * tuck_no_hand.speed * Time.deltaTime);
			else
                if (cont.currentBike == 3) crank[0].localRotation = Quaternion.Euler(crank[0].localRotation.eulerAngles.x, Mathf.MoveTowardsAngle(crank[0].localRotation.eulerAngles.y, defCrank.y +35, 0.016f*tuck_no_hand.speed), crank[0].localRotation.eulerAngles.z);
		}
    }

    /// <summary>
    /// Sets both hand offsets to handAir, keeps the feet on def, eases bars and model to rest, and
    /// moves hands and body to no_hand's targets. The trick ends on CompleteTrick(0.1) once
    /// jPositionTrick differs.
    /// </summary>
    public virtual void noHands(int num)
    {
        def.offset.rightHand = def.offset.handAir;
        def.offset.leftHand = def.offset.handAir;
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - no_hand.energy; 
		last_trick = 1;
		def.R_F(def.R_leg, 1/Time.deltaTime);
		def.L_F(def.L_leg, 1/Time.deltaTime);
		fork.transform.localRotation = Quaternion.Lerp(fork.transform.localRotation, defFork, 8*Time.deltaTime);
		motowhip.transform.localRotation = Quaternion.Lerp(motowhip.transform.localRotation, Quaternion.Euler(0, 0, 0),8*Time.deltaTime);
		trick_model.transform.localRotation = Quaternion.Lerp(trick_model.transform.localRotation, defTrick_model, 8*Time.deltaTime);
		if(CompleteTrick(0.1f))if(cont.jPositionTrick != trick)trick=0;
		no_hand.R_H (no_hand.R_hand, (0.008f*no_hand.speed),2);
		no_hand.L_H (no_hand.L_hand, (0.008f*no_hand.speed),2);
		no_hand.PELVIS (no_hand.pelvis, (0.008f*no_hand.speed));
		no_hand.SPINE (no_hand.spine, (0.008f*no_hand.speed));
		no_hand.HEAD (no_hand.head, (0.008f*no_hand.speed));
    }


    /// <summary>
    /// Three variants share the first-frame energy charge. Type 1 (last_trick 4) stretches the legs
    /// back and tips the model to 210. Type 2 (last_trick 41) holds one hand on tobogann's grab
    /// target by stance, with sprman moving it to a return phase. Type 3 (last_trick 12) uses
    /// cananboll's body targets and eases both hand weights down toward 0.
    /// </summary>
    public virtual void Superman(int type)
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - superman.energy; 
		// Lerp with a fixed t of 0.1 per frame eases the fork to rest.
		fork.transform.localRotation = Quaternion.Lerp(fork.transform.localRotation, defFork, 0.1f);
		if (type == 1) {
			// last_trick 4 makes TargetDefault keep def.b[0] and b[1] and clear the rest.
			last_trick = 4;
			def.L_H (def.L_hand, 1/Time.deltaTime,2);
			def.R_H (def.R_hand, 1/Time.deltaTime,2);
			superman.HEAD (superman.head, (0.008f*superman.speed));
			superman.PELVIS (superman.pelvis, (0.008f*superman.speed));
			superman.SPINE (superman.spine, (0.01f*superman.speed));
			superman.L_F(superman.L_leg, 0.03f*superman.speed);
			superman.R_F(superman.R_leg, 0.03f*superman.speed);
			trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(210, 0, 0), 0.17f * superman.speed * Time.deltaTime);
			// Slides the model to a fixed local offset at 0.2·speed per second.
			trick_model.localPosition = Vector3.Lerp(trick_model.localPosition, new Vector3(-0.05f, 0.57f, 0.9f), 0.2f*superman.speed*Time.deltaTime); 
			if(CompleteTrick(0.4f))if(cont.jPositionTrick != 5)trick=0;
			if (IK2.solvers.rightHand.IKPositionWeight > 0.3f)
				IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.rightHand.IKPositionWeight, 1, 20 * Time.deltaTime);
			if (IK2.solvers.leftHand.IKPositionWeight > 0.3f)
				IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.leftHand.IKPositionWeight, 1, 20 * Time.deltaTime);
        } else if (type == 2)
        {
            if (sprman == 0)
            {
                // 41 makes TargetDefault leave all def.b slots untouched.
                last_trick = 41;
                // When the limbs release and jPositionTrick is no longer 5, def's state is cleared
                // once as sprman moves to 1.
                if (CompleteTrick(0.4f))
                    if (cont.jPositionTrick != 5)
                    {
                        sprman = 1;
                        def.nullB();
                    }
                if (cont.standLeg == 1)
                {
                    def.L_H(def.L_hand, 1 / Time.deltaTime, 3);
                    superman.R_H(tobogann.R_hand, 2, 3);
                    if (IK2.solvers.rightHand.IKPositionWeight > 0.35f)
                        IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.rightHand.IKPositionWeight, 1, 10 * Time.deltaTime);
                }
                else
                {
                    def.R_H(def.R_hand, 1 / Time.deltaTime, 3);
                    superman.L_H(tobogann.L_hand, 2, 3);
                    if (IK2.solvers.leftHand.IKPositionWeight > 0.35f)
                        IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.leftHand.IKPositionWeight, 1, 10 * Time.deltaTime);
                }
                superman.HEAD(superman.head, (0.01f * superman.speed));
                superman.PELVIS(superman.ad[0], (0.012f * superman.speed));
                superman.SPINE(superman.ad[1], (0.01f * superman.speed));
                superman.L_F(superman.L_leg, 0.05f * superman.speed);
                superman.R_F(superman.R_leg, 0.05f * superman.speed);
                trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, Quaternion.Euler(240, 0, 0), 0.0025f * superman.speed);
            }
            else
            {
                def.L_H(def.L_hand, 2, 2);
                def.R_H(def.R_hand, 2, 2);
                def.HEAD(def.head, 0.5f);
                def.PELVIS(def.pelvis, 0.5f);
                def.SPINE(def.spine, 0.5f);
                def.L_F(def.L_leg, 0.8f);
                def.R_F(def.R_leg, 0.8f);
                if (IK2.solvers.rightHand.IKPositionWeight > 0.35f)
                    IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.rightHand.IKPositionWeight, 1, 20 * Time.deltaTime);
                if (IK2.solvers.leftHand.IKPositionWeight > 0.35f)
                    IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.leftHand.IKPositionWeight, 1, 20 * Time.deltaTime);
                if (IK2.solvers.rightFoot.IKPositionWeight > 0.25f)
                    IK2.solvers.rightFoot.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.rightFoot.IKPositionWeight, 1, 20 * Time.deltaTime);
                if (IK2.solvers.leftFoot.IKPositionWeight > 0.25f)
                    IK2.solvers.leftFoot.IKPositionWeight = Mathf.MoveTowards(IK2.solvers.leftFoot.IKPositionWeight, 1, 20 * Time.deltaTime);
                trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, defTrick_model, 0.002f * superman.speed);
                if (CompleteTrick(0.2f)) trick = 0;
            }
        } else if(type ==3){
			// 12 is also Nothing's code, so TargetDefault clears all def.b slots after this
			// variant.
			last_trick = 12;
			tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
			def.IK.solvers.rightFoot.bendGoal = def.ad[8];
			tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
			def.IK.solvers.leftFoot.bendGoal = def.ad[9];
			superman.L_H(tobogann.L_hand, 0.05f*superman.speed, 2);
			superman.R_H(tobogann.R_hand, 0.05f*superman.speed, 2);
			superman.HEAD (cananboll.head, (0.02f*superman.speed));
			superman.PELVIS (cananboll.pelvis, (0.02f*superman.speed));
			superman.SPINE (cananboll.spine, (0.032f*superman.speed));
			superman.L_F (cananboll.L_leg, 0.01f*superman.speed);
			superman.R_F (cananboll.R_leg, 0.01f*superman.speed);
			if(CompleteTrick(0.2f)) if(cont.jPositionTrick != 22)trick=0;
			// Hand weights above 0.4 drop toward 0 at 0.05·speed per second and stop once they
			// reach 0.4.
			if (IK2.solvers.rightHand.IKPositionWeight > 0.4f)
				IK2.solvers.rightHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.rightHand.IKPositionWeight, 0, 0.05f * superman.speed * Time.deltaTime);
			if (IK2.solvers.leftHand.IKPositionWeight > 0.4f)
				IK2.solvers.leftHand.IKPositionWeight = Mathf.MoveTowards (IK2.solvers.leftHand.IKPositionWeight, 0, 0.05f * superman.speed * Time.deltaTime);
			// defTrickModel is trick_model itself, so y stays where it is while x and z move
			// toward -0.05 and 0.9.
			trick_model.localPosition = Vector3.Lerp(trick_model.localPosition, new Vector3(-0.05f, defTrickModel.localPosition.y, 0.9f), 0.5f*superman.speed*Time.deltaTime); 
		}
    }

    /// <summary>
    /// Spins the bars one turn. Trick 5 snaps the fork to 359 and turns it down to 25; trick 51
    /// snaps it to 0 and turns it up to 335. Both turn at 5·barspinSpeed degrees per second, and
    /// barspin.energy is charged when the turn finishes. Hand targets switch with the fork angle,
    /// and barspinSpeed steps toward band targets. last_trick is set to 3 at the end of every call,
    /// so the start snap happens only on the first frame.
    /// </summary>
    public virtual void Barspin()
    {
        barspin.PELVIS(barspin.pelvis, (0.008f*barspinSpeed));
		barspin.SPINE (barspin.spine, (0.008f*barspinSpeed));
        def.R_F(def.R_leg, 1);
		def.L_F(def.L_leg, 1);
		barspin.HEAD (barspin.head, 0.004f*barspinSpeed);
		motowhip.transform.localRotation = Quaternion.Slerp(motowhip.transform.localRotation, Quaternion.Euler(0, 0, 0),8*Time.deltaTime);
		trick_model.transform.localRotation = Quaternion.Slerp(trick_model.transform.localRotation, defTrick_model, 8*Time.deltaTime);
		if (trick == 5) {
			// typeBar records the last direction; a direction switch resets angleBar.
			if (typeBar == 1 && last_trick == 0) {
				angleBar = 0; typeBar = 0;
				fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, 359);
			} else if(last_trick == 0)
                fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, 359);

			barspin.IK.solvers.leftHand.bendGoal = barspin.ad[1];
			barspin.IK.solvers.rightHand.bendGoal = barspin.ad [2];
            // At barspinSpeed 40 the fork turns 200 degrees per second, so 359 to 25 would take
            // about 1.7 s at that speed.
            if (fork.transform.localRotation.eulerAngles.z > 25)
                fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, fork.transform.localRotation.eulerAngles.z - 5 * barspinSpeed * Time.deltaTime);
            else
            {
                trick = 0;
                cont.E.difEnergy = cont.E.difEnergy - barspin.energy;
            }
            angleBar += Mathf.Abs(5 * barspinSpeed * Time.deltaTime);
            // Bands are offset by defFork.z. Above 325 the right hand goes to barspin.R_hand and
            // def.b[0] and b[1] are set to "0". From 210 to 325 the right hand is on ad[0]. From
            // 90 to 210 both hands are on barspin's targets. Below 90 both return to def.
            if (fork.transform.localRotation.eulerAngles.z > 325 + defFork.z) {
				barspin.R_H (barspin.R_hand, 0.001f * barspinSpeed,2);
				def.L_H (def.L_hand, 1/Time.deltaTime,4);
				def.b [0] = "0";
				def.b [1] = "0";
				// The step is 15·(speed/100)·60·deltaTime, so at 60 fps with barspin.speed 60 it
				// is 9 per frame. The (int) cast truncates the result.
				barspinSpeed = (int)Mathf.MoveTowards(barspinSpeed, barspin.speed, 15 * (barspin.speed / 100) * 60 * Time.deltaTime);
			}
			else
            if (fork.transform.localRotation.eulerAngles.z > 210 + defFork.z)
            {
				barspin.R_H (barspin.ad[0], (0.002f*barspinSpeed),2);
				barspin.L_H (barspin.L_hand, (0.006f*barspinSpeed),4);
				barspinSpeed = (int)Mathf.MoveTowards(barspinSpeed, barspin.speed, 15*(barspin.speed/100)*60*Time.deltaTime);
			}
			else 
            if (fork.transform.localRotation.eulerAngles.z > 90 + defFork.z)
            {
				barspin.R_H (barspin.R_hand, (0.005f*barspinSpeed),4);
				barspin.L_H (barspin.L_hand, (0.006f*barspinSpeed),4);
				// The 90–210 band heads for 100 and the lowest band for 80, at barspin.speed/40
				// and /30 per frame at 60 fps.
				barspinSpeed = (int)Mathf.MoveTowards(barspinSpeed, 100, barspin.speed/40*60*Time.deltaTime);
			} 
			else
            {
				def.L_H (def.L_hand, (0.01f*barspinSpeed),4);
				def.R_H (def.R_hand, (0.02f*barspinSpeed),4);
				barspinSpeed = (int)Mathf.MoveTowards(barspinSpeed, 80, barspin.speed/30*60*Time.deltaTime);
			}
		} else {
			// Trick 51 mirrors this with the fork increasing from 0, opobarspin's hand targets,
			// and thresholds 35, 150 and 270. Both directions charge barspin.energy.
			if (typeBar == 0 && last_trick == 0) { angleBar = 0; typeBar = 1;
				fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, 0);
			} else
					if(last_trick == 0) 
                fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, 0);

			opobarspin.IK.solvers.leftHand.bendGoal = barspin.ad[1];
			opobarspin.IK.solvers.rightHand.bendGoal = barspin.ad [2];
			if (fork.transform.localRotation.eulerAngles.z < 335)
				fork.transform.localRotation = Quaternion.Euler (fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, fork.transform.localRotation.eulerAngles.z + 5 * barspinSpeed * Time.deltaTime);
			else 
            { 
                trick = 0;
                cont.E.difEnergy = cont.E.difEnergy - barspin.energy;
            }
			angleBar += Mathf.Abs(5 * barspinSpeed * Time.deltaTime);
			if (fork.transform.localRotation.eulerAngles.z < 35) {
				opobarspin.L_H (opobarspin.L_hand, 0.001f * barspinSpeed,2);
				def.R_H(def.R_hand,1/Time.deltaTime,4);
				barspinSpeed = (int)Mathf.MoveTowards(barspinSpeed, opobarspin.speed, 15*(opobarspin.speed/100)*60*Time.deltaTime);
			}
			else
			if (fork.transform.localRotation.eulerAngles.z < 150) {
				opobarspin.L_H (opobarspin.ad[0], 0.001f*barspinSpeed,2);
				opobarspin.R_H (opobarspin.R_hand, 0.003f*barspinSpeed,4);
				barspinSpeed = (int)Mathf.MoveTowards(barspinSpeed, opobarspin.speed, 15*(opobarspin.speed/100)*60*Time.deltaTime);
			}
			else 
			if (fork.transform.localRotation.eulerAngles.z < 270) {
				opobarspin.L_H (opobarspin.L_hand, 0.005f*barspinSpeed,2);
				opobarspin.R_H (opobarspin.R_hand, 0.003f*barspinSpeed,4);
				barspinSpeed = (int)Mathf.MoveTowards(barspinSpeed, 100, opobarspin.speed/40*60*Time.deltaTime);
			} else
            {
				def.R_H (def.R_hand, 0.01f*barspinSpeed,4);
				def.L_H (def.L_hand, 0.02f*barspinSpeed,4);
				barspinSpeed = (int)Mathf.MoveTowards(barspinSpeed, 80, opobarspin.speed/30*60*Time.deltaTime);
			}	
		}
		// Cranks ease to rest throughout the spin.
		CrankToDefault();
		last_trick = 3;
    }

    /// <summary>
    /// Spins the frame round the bars. twaxis z climbs toward 360 at 30·tailwhip.speed degrees per
    /// second while the fork is set to -twaxis, and the feet follow tailwhip's targets by angle.
    /// Past 330 on a single whip, last_trick becomes 2 and twaxis turns on to 20, ending the trick
    /// between 15 and 25. Passing 120–210 while num_trick is still 4 or 41 pays half of
    /// tailwhip.energy for each extra whip; without enough energy, num_trick is cleared.
    /// </summary>
    public virtual void Tailwhip()
    {
        // First-frame test. NullB sets the speed to tailwhipSpeed / 3 (7 for 22), so energy is
        // charged here and the speed is moved to 7.001 so the test fails afterwards.
        if (tailwhip.speed == tailwhipSpeed / 3) 
		{cont.E.difEnergy = cont.E.difEnergy - tailwhip.energy;tailwhip.speed = tailwhip.speed+0.001f;}
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		// Before last_trick is 2 the axis climbs toward 360; after that it heads for 20 along the
		// shorter way.
		if (last_trick == 0) twaxis.transform.localRotation = Quaternion.Euler(twaxis.transform.localRotation.eulerAngles.x, twaxis.transform.localRotation.eulerAngles.y, Mathf.MoveTowards(twaxis.transform.localRotation.eulerAngles.z, 360, 30 * tailwhip.speed * Time.deltaTime));
		else
        {
			twaxis.transform.localRotation = Quaternion.Euler (twaxis.transform.localRotation.eulerAngles.x, twaxis.transform.localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(twaxis.transform.localRotation.eulerAngles.z, 20, 30 * tailwhip.speed * Time.deltaTime));
			fork.transform.localRotation = Quaternion.Euler (fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, -twaxis.transform.localRotation.eulerAngles.z);
			if (twaxis.transform.localRotation.eulerAngles.z > 15 && twaxis.transform.localRotation.eulerAngles.z < 25) {trick = 0;}
		}
        // Once the first whip passes 330, last_trick is 2. Frames that do not set it add the step
        // to angleTw.
        if (twaxis.transform.localRotation.eulerAngles.z > 330 && num_tw < 2) last_trick = 2;else angleTw += 30 * tailwhip.speed * Time.deltaTime;
        fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, -twaxis.transform.localRotation.eulerAngles.z);
        motowhip.transform.localRotation = Quaternion.Lerp(motowhip.transform.localRotation, Quaternion.Euler(0, 0, 0),8*Time.deltaTime);
		trick_model.transform.localRotation = Quaternion.Lerp(trick_model.transform.localRotation, defTrick_model, 8*Time.deltaTime);
		def.R_H(def.R_hand, 1/Time.deltaTime,2);
		def.L_H(def.L_hand, 1/Time.deltaTime,2);
		def.HEAD (tailwhip.head, 0.08f*tailwhip.speed);
		def.SPINE (tailwhip.spine, 1);
		def.PELVIS (def.pelvis, 1);
		// fortw makes each extra whip be paid once per pass through 120–210; it is cleared above
		// 210.
		if (twaxis.transform.localRotation.eulerAngles.z > 120 && twaxis.transform.localRotation.eulerAngles.z < 210 && fortw == false) {
			if (cont.num_trick == 4 || cont.num_trick == 41) {
				if (!(cont.E.difEnergy < tailwhip.energy/2))
                {
					if(num_tw<2)
                    {
						num_tw=2;
						cont.E.difEnergy = cont.E.difEnergy - tailwhip.energy/2;
						fortw = true;
					} else
                    {
						num_tw++;
						cont.E.difEnergy = cont.E.difEnergy - tailwhip.energy/2;
						fortw = true;
					}
				} else cont.num_trick = 0;
			}
		}
		else
		if (twaxis.transform.localRotation.eulerAngles.z > 120 && twaxis.transform.localRotation.eulerAngles.z < 210 && cont.num_trick != 4 && cont.num_trick != 41)
        {
			num_tw = 1;fortw = false;
		}
		if (twaxis.transform.localRotation.eulerAngles.z > 210) fortw = false;
		// With extra whips, past 290, the speed heads for tailwhipSpeed + tailwhipSpeed/3.5 (about
		// 28.3 for 22) while num_trick is 4 or 41. On a single whip below 250 it heads for 22 at
		// 0.8·(22/17)·100 per second; 22/17 is integer division giving 1, so the rate is 80 per
		// second. Above 250 it heads for 22/10 = 2 at 20 per second.
		if (num_tw > 1 && twaxis.transform.localRotation.eulerAngles.z > 290) {if(cont.num_trick == 41 || cont.num_trick == 4)tailwhip.speed = Mathf.MoveTowards(tailwhip.speed, tailwhipSpeed + tailwhipSpeed / 3.5f, 0.3f * Time.deltaTime * 100);}else 
				if(last_trick == 0)
					if (twaxis.transform.localRotation.eulerAngles.z < 250)
						tailwhip.speed = Mathf.MoveTowards(tailwhip.speed, tailwhipSpeed, 0.8f * (tailwhipSpeed / 17) * Time.deltaTime * 100);
					else
						tailwhip.speed = Mathf.MoveTowards(tailwhip.speed, tailwhipSpeed/10, 0.2f * (tailwhipSpeed / 17) * Time.deltaTime * 100);
		// Take-off: while twaxis is at 70 or less and angleTw is under 270, num_tw is forced to 1,
		// the right foot stays on def and the left moves to ad[0].
		if(twaxis.transform.localRotation.eulerAngles.z <= 70 && angleTw < 270 && trick != 0)
        {
			num_tw = 1;
			tailwhip.R_F(def.R_leg, 1/Time.deltaTime);
			tailwhip.L_F(tailwhip.ad [0], 0.1f*tailwhip.speed);
		} else
        {
            // Middle of a single whip: the feet swing through L_leg, ad[3] and ad[4] by angle.
            if (twaxis.transform.localRotation.eulerAngles.z < 260 && num_tw < 2)
            {
                if (twaxis.transform.localRotation.eulerAngles.z < 200)
                    tailwhip.L_F(tailwhip.L_leg, 0.008f * tailwhip.speed);
                else
                    tailwhip.L_F(tailwhip.ad[3], 0.0002f * tailwhip.speed);
                if (twaxis.transform.localRotation.eulerAngles.z < 230)
                    tailwhip.R_F(tailwhip.ad[4], 0.02f * tailwhip.speed);
                else
                  if (num_tw != 2) tailwhip.R_F(tailwhip.ad[4], 0.02f * tailwhip.speed);
            }
            else
            if (cont.num_trick != 4 && cont.num_trick != 41)
			if (twaxis.transform.localRotation.eulerAngles.z > 250) 
			if (twaxis.transform.localRotation.eulerAngles.z < 360) 
			{
				// Landing of a single whip (250–360 with no whip requested). num_tw drops to 0,
				// the feet return to def from 310 and 330, and the trick ends on
				// CompleteTrick(0.1).
				num_tw = 0;
					if (twaxis.transform.localRotation.eulerAngles.z > 310)
						def.L_F(def.L_leg, 0.5f * tailwhip.speed);
					else
					def.L_F(tailwhip.ad[3], 0.018f*tailwhip.speed);
					if (twaxis.transform.localRotation.eulerAngles.z > 330) {
						def.R_F(def.R_leg, 0.5f * tailwhip.speed);
					if(CompleteTrick(0.1f))trick = 0;
				} else
						def.R_F(tailwhip.ad [4], 0.012f * tailwhip.speed);
			}
		}
		// With multiple whips both feet hold ad[1] and ad[2], and num_tw is held at 2.
		if(num_tw > 1){
			num_tw = 2;
			tailwhip.R_F(tailwhip.ad[1], 0.04f*tailwhip.speed);
			tailwhip.L_F(tailwhip.ad[2], 0.04f*tailwhip.speed); 
		}
    }

    /// <summary>
    /// Mirror of Tailwhip. twaxis turns down toward -360 with the fork at -twaxis, using
    /// opotailwhip's targets and rates but tailwhip.energy for charges. Extra whips are paid in the
    /// 150–240 window while num_trick is nonzero. Once twaxis drops below 30 on a single whip,
    /// last_trick becomes 2; the next call heads toward -20, steps the speed toward 5 and sets
    /// trick to 0.
    /// </summary>
    public virtual void OpoTailwhip()
    {
        // First-frame test against opotailwhipSpeed / 3 (20 / 3 = 6). The speed then moves to
        // 7.01, so the charge is made once.
        if (opotailwhip.speed == opotailwhipSpeed / 3)
        { cont.E.difEnergy = cont.E.difEnergy - tailwhip.energy; opotailwhip.speed = opotailwhip.speed + 1.01f; }
        tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
        tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
        if (last_trick == 0)
        {
            twaxis.transform.localRotation = Quaternion.Euler(twaxis.transform.localRotation.eulerAngles.x, twaxis.transform.localRotation.eulerAngles.y, Mathf.MoveTowards(twaxis.transform.localRotation.eulerAngles.z, -360, 30 * opotailwhip.speed * Time.deltaTime));
            fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, -twaxis.transform.localRotation.eulerAngles.z);
        }
        else
        {
            opotailwhip.speed = Mathf.MoveTowards(opotailwhip.speed, 5, 1);
            twaxis.transform.localRotation = Quaternion.Euler(twaxis.transform.localRotation.eulerAngles.x, twaxis.transform.localRotation.eulerAngles.y, Mathf.MoveTowardsAngle(twaxis.transform.localRotation.eulerAngles.z, -20, 30 * opotailwhip.speed * Time.deltaTime));
            fork.transform.localRotation = Quaternion.Euler(fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, -twaxis.transform.localRotation.eulerAngles.z);
            trick = 0;
        }
        if (twaxis.transform.localRotation.eulerAngles.z < 30 && num_tw < 2) last_trick = 2; else angleTw += 30 * opotailwhip.speed * Time.deltaTime;
        motowhip.transform.localRotation = Quaternion.Lerp(motowhip.transform.localRotation, Quaternion.Euler(0, 0, 0), 8 * Time.deltaTime);
        trick_model.transform.localRotation = Quaternion.Lerp(trick_model.transform.localRotation, defTrick_model, 8 * Time.deltaTime);
        def.R_H(def.R_hand, 1 / Time.deltaTime, 2);
        def.L_H(def.L_hand, 1 / Time.deltaTime, 2);
        def.HEAD(opotailwhip.head, 0.08f * opotailwhip.speed);
        def.SPINE(opotailwhip.spine, 1);
        def.PELVIS(def.pelvis, 1);
        if (twaxis.transform.localRotation.eulerAngles.z < 240 && twaxis.transform.localRotation.eulerAngles.z > 150 && cont.num_trick != 0 && fortw == false)
        {
            if (cont.E.difEnergy >= tailwhip.energy / 2)
            {
                if (num_tw < 2)
                {
                    num_tw = 2;
                    cont.E.difEnergy = cont.E.difEnergy - tailwhip.energy / 2;
                }
                else
                {
                    num_tw++;
                    cont.E.difEnergy = cont.E.difEnergy - tailwhip.energy / 2;
                }
                fortw = true;
            }
            else cont.num_trick = 0;
        }
        if (twaxis.transform.localRotation.eulerAngles.z < 240 && twaxis.transform.localRotation.eulerAngles.z > 150 && cont.num_trick == 0)
        {
            num_tw = 1; fortw = false;
        }
        if (twaxis.transform.localRotation.eulerAngles.z < 150) fortw = false;
        // With extra whips below 70, the speed heads for opotailwhipSpeed·(1 + 1/3.5). A single
        // whip heads for opotailwhipSpeed above 110 and for opotailwhipSpeed/10 (2 for 20) below,
        // with 20/17 = 1 in the rate.
        if (num_tw > 1 && twaxis.transform.localRotation.eulerAngles.z < 70) { if (cont.num_trick == 41 || cont.num_trick == 4) opotailwhip.speed = Mathf.MoveTowards(opotailwhip.speed, opotailwhipSpeed + opotailwhipSpeed / 3.5f, 0.3f * Time.deltaTime * 100); }
        else
            if (last_trick == 0)
            if (twaxis.transform.localRotation.eulerAngles.z > 110)
                opotailwhip.speed = Mathf.MoveTowards(opotailwhip.speed, opotailwhipSpeed, 0.8f * (opotailwhipSpeed / 17) * Time.deltaTime * 100);
            else
                opotailwhip.speed = Mathf.MoveTowards(opotailwhip.speed, opotailwhipSpeed / 10, 0.2f * (opotailwhipSpeed / 17) * Time.deltaTime * 100);
        // Take-off: above 290 with angleTw under 270, the left foot stays on def and the right
        // goes to ad[0].
        if (twaxis.transform.localRotation.eulerAngles.z > 290 && angleTw < 270)
        {
            num_tw = 1;
            opotailwhip.L_F(def.L_leg, 1 / Time.deltaTime);
            opotailwhip.R_F(opotailwhip.ad[0], 0.08f * opotailwhip.speed);
        }
        else
        {
            if (twaxis.transform.localRotation.eulerAngles.z > 100 && num_tw < 2)
            {
                if (twaxis.transform.localRotation.eulerAngles.z > 260)
                    opotailwhip.R_F(opotailwhip.R_leg, 0.008f * opotailwhip.speed);
                else
                    opotailwhip.R_F(opotailwhip.ad[4], 0.02f * opotailwhip.speed);
                if (twaxis.transform.localRotation.eulerAngles.z > 110)
                    opotailwhip.L_F(opotailwhip.ad[3], 0.032f * opotailwhip.speed);
                else
                    if (num_tw != 2) tailwhip.L_F(opotailwhip.ad[3], 0.05f * opotailwhip.speed);
            }
            else
            if (cont.num_trick != 4 && cont.num_trick != 41)
                if (twaxis.transform.localRotation.eulerAngles.z < 110)
                    if (twaxis.transform.localRotation.eulerAngles.z > 0)
                    {
                        // Landing of a single whip (0–110 with no whip requested). The feet return
                        // to def below 40 and the trick ends on CompleteTrick(0.1).
                        num_tw = 0;
                        if (twaxis.transform.localRotation.eulerAngles.z < 40)
                        {
                            opotailwhip.R_F(def.R_leg, 0.5f * opotailwhip.speed);
                            opotailwhip.L_F(def.L_leg, 0.5f * opotailwhip.speed);
                            if (CompleteTrick(0.1f)) trick = 0;
                        }
                        else
                        {
                            opotailwhip.L_F(opotailwhip.ad[3], 0.12f * opotailwhip.speed);
                            opotailwhip.R_F(opotailwhip.ad[4], 0.18f * opotailwhip.speed);
                        }
                    }
        }
        if (num_tw > 1)
        {
            num_tw = 2;
            opotailwhip.R_F(opotailwhip.ad[1], 0.08f * opotailwhip.speed);
            opotailwhip.L_F(opotailwhip.ad[2], 0.08f * opotailwhip.speed);
        }

    }

    /// <summary>
    /// Spins the bars a full turn while the rider swings round. The fork turns up (standLeg 1) or
    /// down at 30·decade_speed degrees per second, and the model yaws 0.04·speed per frame, or 0.02
    /// on later passes. Passing mid-turn with num_trick still 13 sets numD to 2 for another
    /// rotation, charged at decade.energy/1.5 once per decade through forDecade. The trick ends
    /// near the start angle when numD is 1.
    /// </summary>
    public virtual void Decade()
    {
        if (last_trick == 0)cont.E.difEnergy = cont.E.difEnergy - decade.energy; 
		last_trick = 13;
		// Ramps by 1 per frame from 0. With decade.speed 10, full speed of 300 degrees per second
		// is reached after 10 frames.
		decade_speed = (int)Mathf.MoveTowards (decade_speed, decade.speed, 1);
		tabletop.IK.solvers.leftFoot.bendModifier = IKSolverLimb.BendModifier.Target;
		tabletop.IK.solvers.rightFoot.bendModifier = IKSolverLimb.BendModifier.Target;
        def.L_H(def.L_hand, 1 / Time.deltaTime, 2);
        def.R_H(def.R_hand, 1 / Time.deltaTime, 2);
        decade.HEAD(decade.head, 0.02f * decade.speed);
		decade.PELVIS (decade.pelvis, 0.08f*decade.speed);
		decade.SPINE (decade.spine, 0.08f*decade.speed);
        angleDecade = (int)(angleDecade + 30 * decade_speed * Time.deltaTime);
		if(cont.standLeg == 1){
			fork.transform.localRotation = Quaternion.Euler (fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, fork.transform.localRotation.eulerAngles.z + 30 * decade_speed * Time.deltaTime);
			if(numD == 1) trick_model.transform.localRotation = Quaternion.Euler (trick_model.transform.localRotation.eulerAngles.x, trick_model.transform.localRotation.eulerAngles.y - 0.04f * decade.speed, trick_model.transform.localRotation.eulerAngles.z);
			else trick_model.transform.localRotation = Quaternion.Euler (trick_model.transform.localRotation.eulerAngles.x, trick_model.transform.localRotation.eulerAngles.y - 0.02f * decade.speed, trick_model.transform.localRotation.eulerAngles.z);
			// Leg targets by fork angle. Below 90 on the first pass, the right foot goes to ad[1].
			// From 90 to 250, or on any later pass, both legs go to decade's targets. From 250 to
			// 330 the left goes to ad[0]. Above 330 both return to def.
			if (fork.transform.localRotation.eulerAngles.z < 90 && numD == 1) {
				decade.L_F (def.L_leg, 1/Time.deltaTime);
				decade.R_F (decade.ad [1], 0.08f*decade.speed);
			} else if (fork.transform.localRotation.eulerAngles.z < 250 || numD == 2) {
				decade.L_F (decade.L_leg, 0.08f*decade.speed);
				decade.R_F (decade.R_leg, 0.08f*decade.speed);
				if (fork.transform.localRotation.eulerAngles.z > 90 && fork.transform.localRotation.eulerAngles.z < 250 && cont.num_trick == 13)
                {
					numD = 2;
				}
				else
				if(fork.transform.localRotation.eulerAngles.z >90 && fork.transform.localRotation.eulerAngles.z < 250) numD = 1;
				// forDecade is cleared only by NullB, so this extra charge happens at most once
				// per decade.
				if (fork.transform.localRotation.eulerAngles.z > 330 && forDecade == false)
                {
					forDecade = true;
					cont.E.difEnergy = cont.E.difEnergy - decade.energy /1.5f;
				}
			} else if (fork.transform.localRotation.eulerAngles.z < 330) {
				decade.L_F (decade.ad[0], 0.08f*decade.speed);
				decade.R_F (decade.R_leg, 0.08f*decade.speed);
			} else {
				decade.L_F (def.L_leg, 0.08f*decade.speed);
				decade.R_F (def.R_leg, 0.08f*decade.speed);
			}
			// Ends between 345 and 360 on the last pass.
			if (fork.transform.localRotation.eulerAngles.z > 345)
				if (fork.transform.localRotation.eulerAngles.z < 360 && numD == 1)
                    trick = 0;
		} else
        {
			fork.transform.localRotation = Quaternion.Euler (fork.transform.localRotation.eulerAngles.x, fork.transform.localRotation.eulerAngles.y, fork.transform.localRotation.eulerAngles.z - 30 * decade_speed * Time.deltaTime);
			if(numD == 1) trick_model.transform.localRotation = Quaternion.Euler (trick_model.transform.localRotation.eulerAngles.x, trick_model.transform.localRotation.eulerAngles.y + 0.04f * decade.speed, trick_model.transform.localRotation.eulerAngles.z);
			else trick_model.transform.localRotation = Quaternion.Euler (trick_model.transform.localRotation.eulerAngles.x, trick_model.transform.localRotation.eulerAngles.y + 0.02f * decade.speed, trick_model.transform.localRotation.eulerAngles.z);
			// The other stance mirrors this with the fork decreasing: thresholds 270, 110 and 30,
			// ending between 0 and 15.
			if(fork.transform.localRotation.eulerAngles.z > 270 && numD == 1) {
				decade.R_F (def.R_leg, 1/Time.deltaTime);
				decade.L_F (decade.ad [0], 0.08f*decade.speed);
			} else if (fork.transform.localRotation.eulerAngles.z > 110 || numD == 2) {
				decade.L_F (decade.L_leg, 0.08f*decade.speed);
				decade.R_F (decade.R_leg, 0.08f*decade.speed);
				if (fork.transform.localRotation.eulerAngles.z > 110 && fork.transform.localRotation.eulerAngles.z < 270 && cont.num_trick == 13){
					numD = 2;
				}
				else
				if(fork.transform.localRotation.eulerAngles.z > 110 && fork.transform.localRotation.eulerAngles.z < 270) numD = 1;
				if (fork.transform.localRotation.eulerAngles.z < 30 && forDecade == false)
                {
					forDecade = true;
					cont.E.difEnergy = cont.E.difEnergy - decade.energy/1.5f;
				}
			} else if (fork.transform.localRotation.eulerAngles.z > 30) {
				decade.R_F (decade.ad[1], 0.08f*decade.speed);
				decade.L_F (decade.L_leg, 0.08f*decade.speed);
			} else {
				decade.L_F (def.L_leg, 0.08f*decade.speed);
				decade.R_F (def.R_leg, 0.08f*decade.speed);
			}
			if (fork.transform.localRotation.eulerAngles.z < 15) if (fork.transform.localRotation.eulerAngles.z > 0 && numD == 1) trick = 0;
		}
	}
    #endregion

    /// <summary>
    /// Lerps crank and pedals toward the rest rotations from Start with t = 6·deltaTime, about a
    /// tenth of the way per frame at 60 fps.
    /// </summary>
    public virtual void CrankToDefault(){
		crank [0].localRotation = Quaternion.Lerp (crank[0].localRotation, defCrank, 0.3f*Time.deltaTime*20);
		crank[1].localRotation = Quaternion.Lerp(crank[1].localRotation, defPedal, 0.3f * Time.deltaTime * 20);
		crank[2].localRotation = Quaternion.Lerp(crank[2].localRotation, defPedalR, 0.3f * Time.deltaTime * 20);
	}
    /// <summary>
    /// True when all four limb IK position weights are at or below value. Trick phases use it as
    /// the sign that the limbs have released: a high value such as 0.9 passes early, while 0 passes
    /// only when every weight is 0. TargetDefault uses 0.35 for defPoseForTrick.
    /// </summary>
    public virtual bool CompleteTrick(float value){
		if(IK2.solvers.rightHand.IKPositionWeight <= value && IK2.solvers.leftHand.IKPositionWeight <= value && IK2.solvers.rightFoot.IKPositionWeight <= value && IK2.solvers.leftFoot.IKPositionWeight <= value) return true; else return false;
	}
    /// <summary>
    /// True when the fork's z Euler, read in 0–360, is below 10, so 5 passes and 355 does not. Abs
    /// and % 360 leave such values unchanged.
    /// </summary>
    public virtual bool DefRotationBike()
    {
        if ((Mathf.Abs(fork.transform.localRotation.eulerAngles.z) % 360) < 10) return true; else return false;
    }
	#endregion

	/// <summary>
	/// Set once Decade charges its extra rotation, and cleared only by NullB.
	/// </summary>
	bool forDecade;
}
