/*
 * Turns stick or key input held while grounded into a charged trick, then on release or takeoff
 * converts it into a spin command on a shared ControllerStates object. Update calls CheckSpin
 * while both ground flags are set and no spin is queued. CheckSpin stores a charge of 0.5 or 0.9
 * in one of four fields and fills a UI image over one second. EnableSpin maps that charge to a
 * spin code, angle, speed and energy check, and a landing after a risky spin flags a death on the
 * controller. CompareAnimRig separately copies animation rotations onto an IK rig when it is
 * disabled.
 */
using UnityEngine;
using System;

using UnityEngine.EventSystems;
using UnityEngine.UI;


[System.Serializable]
public class CheckAngleSpin : MonoBehaviour {

	/// <summary>
	/// Shared controller found in Start; every other method reads and writes trick state through
	/// it, so Start must run before the first Update.
	/// </summary>
	private ControllerStates cont;
	private JoystickJAVA R; private JoystickJAVA L;
	/// <summary>
	/// Set by EnableSpin when a spin falls outside its clean charge band or hits a speed cap;
	/// Update turns it into a death only after landing.
	/// </summary>
	private bool death;
	public float speed = 10.0f;
	/// <summary>
	/// True when the last EnableSpin picked a trick whose energy cost exceeded cont.E.difEnergy, in
	/// which case num_spin is left unchanged.
	/// </summary>
	public bool lowEnergy;

	[Space (10)]
	public float value360;
	public float valueOpo360;
	public float valueFlip;
	public float valueFront;

	[Space (10)]
	[Header ("UI")]
	public Image image;
	public Text[] text;

	/// <summary>
	/// Time charging began; CheckSpin keeps moving it to the current time while no charge is held.
	/// </summary>
	public float startTime;
	/// <summary>
	/// Set true on each airborne frame and cleared by EnableSpin; a landing counts as fatal only
	/// while it is true.
	/// </summary>
	private bool FU;

	public void Start(){
		
		// Needs an object tagged GUI carrying ControllerStates; R and L are cached once from it,
		// so later changes to cont.R or cont.L are not seen here.
		cont = (ControllerStates)GameObject.FindWithTag("GUI")
			.GetComponent ("ControllerStates");
		R = cont.R;
		L = cont.L;
	}

	public void Update(){
		// Charging only happens with both ground flags set and num_spin at 0, so no new charge
		// starts while a spin is queued.
		if (cont.RGround && cont.FGround && cont.num_spin == 0){
			CheckSpin();
			
		}else{
			if (cont.RGround == false || cont.FGround == false){

				// Runs every airborne frame; the first call launches any held charge, and the
				// reset below makes later calls see all-zero charges.
				EnableSpin();

				FU = true;	
				valueFlip = 0;
				valueFront = 0;
				value360 = 0;
				valueOpo360 = 0;
				image.gameObject.SetActive(false);
				image.fillAmount = 0;
			}
		}

		// A landing with the risky flag set kills only while cont.trigger is not 1.
		if (cont.RGround && cont.FGround 
		&& cont.trigger != 1 && FU && death){
			cont.dead.death = true;
		}
	}

	/// <summary>
	/// Earlier branches win: a backflip input skips the frontflip check, and the stance block picks
	/// normal or opposite 360. Releasing the input while a charge is held calls EnableSpin at once,
	/// without waiting for takeoff.
	/// </summary>
	public void CheckSpin(){
		//check flipping
		if((L.JoystickPosition.y < -0.9f && R.JoystickPosition.y < -0.9f 
		&& Mathf.Abs(L.JoystickPosition.x) < 0.5f 
		&& Mathf.Abs(R.JoystickPosition.x) < 0.5f 
		&& cont.skill.flip > 0)|| Input.GetKey (KeyCode.G)){
			// fillAmount reaches exactly 1 because CheckSpin clamps it to 1 after a second, so
			// holding a full second upgrades to the double.
			if(image.fillAmount == 1){
				text[0].text = "double backflip";
				valueFlip = 0.9f;
			}else{
				text[0].text = "backflip";
				valueFlip = 0.5f;
			}
			
		}else if((L.JoystickPosition.y > 0.9f && R.JoystickPosition.y > 0.9f 
			&& Mathf.Abs(L.JoystickPosition.x) < 0.5f 
			&& Mathf.Abs(R.JoystickPosition.x) < 0.5f 
			&& cont.skill.flip > 3)|| Input.GetKey (KeyCode.E)){
			if(image.fillAmount == 1){
				text[0].text = "double frontflip";
				valueFront = 0.9f;
			}else{
				text[0].text = "frontflip";
				valueFront = 0.5f;
			}
			
		}else if(Input.GetKey (KeyCode.C)
			 && cont.skill.flatspin != 0){
		}else if(valueFlip != 0 || valueFront != 0){
			EnableSpin();
		}

		//stand on left leg
		if(cont.standLeg == 1){
			// On left-leg stance, both sticks left (or B) give the opposite spin and both right
			// (or F) the normal one; the right-leg block mirrors this, writing the left push into
			// valueOpo360 and the right push into value360.
			if((Input.GetKey (KeyCode.B) && cont.skill.threesixty > 3 ) 
				||(L.JoystickPosition.x < -0.8f && R.JoystickPosition.x < -0.8f 
				&& Mathf.Abs(L.JoystickPosition.y) < 0.5f 
				&& Mathf.Abs(R.JoystickPosition.y) < 0.5f 
				&& cont.skill.threesixty > 3)){
				if(image.fillAmount == 1){
					text[0].text = "opposite 720";
					valueOpo360 = 0.9f;
				}else{
					text[0].text = "opposite 360";
					valueOpo360 = 0.5f;
				}
				
			}else if((Input.GetKey (KeyCode.F) && cont.skill.threesixty > 0 ) 
				||(L.JoystickPosition.x > 0.8f && R.JoystickPosition.x > 0.8f 
				&& Mathf.Abs(L.JoystickPosition.y) < 0.5f 
				&& Mathf.Abs(R.JoystickPosition.y) < 0.5f 
				&& cont.skill.threesixty > 0)){
				if(image.fillAmount == 1){
					text[0].text = "720";
					value360 = 0.9f;
				}else{
					text[0].text = "360";
					value360 = 0.5f;
				}
				
			}else if(valueOpo360 != 0 || value360 != 0){
				EnableSpin();
			}
		}
		//stand on right leg
		else if(cont.standLeg == 2){
			if((Input.GetKey (KeyCode.F) && cont.skill.threesixty > 3 ) 
				||(L.JoystickPosition.x < -0.8f && R.JoystickPosition.x < -0.8f 
				&& Mathf.Abs(L.JoystickPosition.y) < 0.5f 
				&& Mathf.Abs(R.JoystickPosition.y) < 0.5f 
				&& cont.skill.threesixty > 3)){
				if(image.fillAmount == 1){
					text[0].text = "720";
					valueOpo360 = 0.9f;
				}else{
					text[0].text = "360";
					valueOpo360 = 0.5f;
				}
				
			}else if((Input.GetKey (KeyCode.B) && cont.skill.threesixty > 0 ) 
				||(L.JoystickPosition.x > 0.8f && R.JoystickPosition.x > 0.8f 
				&& Mathf.Abs(L.JoystickPosition.y) < 0.5f 
				&& Mathf.Abs(R.JoystickPosition.y) < 0.5f 
				&& cont.skill.threesixty > 0)){
				if(image.fillAmount == 1){
					text[0].text = "opposite 720";
					value360 = 0.9f;
				}else{
					text[0].text = "opposite 360";
					value360 = 0.5f;
				}
				
			}else if(valueOpo360 != 0 || value360 != 0){
				EnableSpin();
			}
		}


		// Any nonzero charge shows the image and fills it linearly, e.g. 0.4 s after startTime
		// gives fillAmount 0.4.
		if(value360 > 0 || valueOpo360 > 0 || valueFlip > 0 || valueFront>0){
			image.gameObject.SetActive(true);


			if(Time.time - startTime <= 1){
				image.fillAmount = (Time.time - startTime)/1;
			}else{
				image.fillAmount = 1;
			}
		}else{
			startTime = Time.time;
		}

	}

	/// <summary>
	/// Tests branches in the order backflip, frontflip, 360, opposite 360, so only the first match
	/// sets num_spin and the spin angle and speed. A matching cont.GOBTrickData[0] code forces its
	/// branch whatever the charge, and doubles need 1.5 times the trick energy.
	/// </summary>
	public void EnableSpin(){
		lowEnergy = false;
		//reset skill when next spin
		valueFlip = valueFlip %1;
		valueFront = valueFront %1;

		value360 = value360 %1;
		valueOpo360 = valueOpo360 %1;

		if(valueFlip >= 0.8f && cont.skill.flip >= 4 || 
		cont.GOBTrickData[0] == 100){
			if(cont.tr.flip.energy*1.5f <= cont.E.difEnergy){
				cont.num_spin = 100;
			}else{
				lowEnergy = true;
			}
			
			cont.angle_spin_v = 720 + cont.angle_back;
			// Speed scales with turns and shrinks with jump distance: angle_back 0 and
			// distance_jump 2 give 720/360 × 8 = 16.
			cont.speed_spin_v = (cont.angle_spin_v/360)
			*(10-cont.distance_jump);
			// At flip skill 5 that 16 is clamped to 6.5 and the spin is marked fatal; skill 6
			// allows up to 7.5.
			if(cont.speed_spin_v > 6.5f && cont.skill.flip == 5){
				cont.speed_spin_v = 6.5f;
				death = true;
			}else if(cont.speed_spin_v > 7.5f 
			&& cont.skill.flip == 6){
				cont.speed_spin_v = 7.5f;
				death = true;
			}
			
		}else if(valueFlip >= 0.3f && valueFlip <= 0.5f && cont.skill.flip > 0 || 
		cont.GOBTrickData[0] == 10){
			if(cont.tr.flip.energy <= cont.E.difEnergy){
				cont.num_spin = 10;
			}else{
				lowEnergy = true;
			}

			cont.angle_spin_v = 360 + cont.angle_back;
			cont.speed_spin_v = (cont.angle_spin_v/360)
			*(10-cont.distance_jump);
		}else if(valueFlip != 0){
			if(cont.tr.flip.energy <= cont.E.difEnergy){
				cont.num_spin = 10;
			}else{
				lowEnergy = true;
			}

			cont.angle_spin_v = 360 + cont.angle_back;
			// Reached by a charge outside the clean bands, e.g. a 0.9 double backflip below flip
			// skill 4: angle 360 × (1 + 0.9/0.8) = 765 with angle_back 0, and death is set. Below
			// 0.3 the angle instead shrinks in proportion.
			if(valueFlip < 0.3f){
				cont.angle_spin_v *= valueFlip/0.3f;
			}else{
				cont.angle_spin_v *= (1+valueFlip/0.8f);
			}

			cont.speed_spin_v = (cont.angle_spin_v/360)
			*(10-cont.distance_jump);

			death = true;
		}else if(valueFront >= 0.8f && cont.skill.flip > 5 || 
		cont.GOBTrickData[0] == 110){
			if(cont.tr.frontflip.energy*1.5f <= cont.E.difEnergy){
				cont.num_spin = 110;
			}else{
				lowEnergy = true;
			}

			cont.angle_spin_v = 720 + cont.angle_front;
			// Frontflips store a negative vertical speed, so the cap is -7.
			cont.speed_spin_v = -(cont.angle_spin_v/360)
			*(10-cont.distance_jump);
			// Frontflip speed is negative, so the cap is a lower bound, applied only at flip skill
			// 6.
			if(cont.speed_spin_v < -7 && cont.skill.flip == 6){
				cont.speed_spin_v = -7;
				death = true;
			}
			
		}else if(valueFront >= 0.3f && valueFront <= 0.5f && cont.skill.flip > 2 || 
		cont.GOBTrickData[0] == 11){
			if(cont.tr.frontflip.energy <= cont.E.difEnergy){
				cont.num_spin = 11;
			}else{
				lowEnergy = true;
			}

			cont.angle_spin_v = 360 + cont.angle_front;
			cont.speed_spin_v = -(cont.angle_spin_v/360)
			*(10-cont.distance_jump);
		}else if(valueFront > 0){
			if(cont.tr.frontflip.energy <= cont.E.difEnergy){
				cont.num_spin = 11;
			}else{
				lowEnergy = true;
			}
			cont.angle_spin_v = 360 + cont.angle_front;
			if(valueFront < 0.3f){
				cont.angle_spin_v *= valueFront/0.3f;
			}else{
				cont.angle_spin_v *= (1+valueFront/0.8f);
			}
			cont.speed_spin_v = -(cont.angle_spin_v/360)
			*(10-cont.distance_jump);
			death = true;
		}

		else if(value360 >= 0.8f && cont.skill.threesixty >= 4 || 
		cont.GOBTrickData[0] == 120){
			if(cont.tr.spin.energy*1.5f <= cont.E.difEnergy){
				cont.num_spin = 120;
			}else{
				lowEnergy = true;
			}

			// Horizontal spins use transfer_angle and speed_spin_h; normal spins add the angle.
			cont.angle_spin_h = 720 + cont.transfer_angle;
			cont.speed_spin_h = (cont.angle_spin_h/360)
			*(10-cont.distance_jump);
			Debug.Log("720");
		}else if(value360 >= 0.3f && value360 <= 0.5f && cont.skill.threesixty > 0 || 
		cont.GOBTrickData[0] == 12){
			if(cont.tr.spin.energy <= cont.E.difEnergy){
				cont.num_spin = 12;
			}else{
				lowEnergy = true;
			}

			cont.angle_spin_h = 360 + cont.transfer_angle;
			cont.speed_spin_h = (cont.angle_spin_h/360)
			*(10-cont.distance_jump);
		}else if(value360 > 0){
			if(cont.tr.spin.energy <= cont.E.difEnergy){
				cont.num_spin = 12;
			}else{
				lowEnergy = true;
			}
			cont.angle_spin_h = 360 + cont.transfer_angle;
			if(value360 < 0.3f){
				cont.angle_spin_h *= value360/0.3f;

			}else{
				cont.angle_spin_h *= (1+value360/0.8f);
			}
			cont.speed_spin_h = (cont.angle_spin_h/360)
			*(10-cont.distance_jump);

			death = true;
		}
		else if(valueOpo360 >= 0.8f && cont.skill.threesixty > 4 || 
		cont.GOBTrickData[0] == 130){
			// Opposite spins subtract transfer_angle and store a negative horizontal speed.
			cont.angle_spin_h = 720 - cont.transfer_angle;
			cont.speed_spin_h = -(cont.angle_spin_h/360)
			*(10-cont.distance_jump);

			if(cont.tr.spin.energy*1.5f <= cont.E.difEnergy){
				cont.num_spin = 130;
			}else{
				lowEnergy = true;
			}
		}else if(valueOpo360 >= 0.3f && valueOpo360 <= 0.5f && cont.skill.threesixty > 3 || 
		cont.GOBTrickData[0] == 13){
			cont.angle_spin_h = 360 - cont.transfer_angle;
			cont.speed_spin_h = -(cont.angle_spin_h/360)
			*(10-cont.distance_jump);

			if(cont.tr.spin.energy <= cont.E.difEnergy){
				cont.num_spin = 13;
			}else{
				lowEnergy = true;
			}
		}else if(valueOpo360 > 0){
			cont.angle_spin_h = 360 - cont.transfer_angle;
			if(valueOpo360 < 0.3f){
				cont.angle_spin_h *= valueOpo360/0.3f;

			}else{
				cont.angle_spin_h *= (1+valueOpo360/0.8f);
			}
			cont.speed_spin_h = -(cont.angle_spin_h/360)
			*(10-cont.distance_jump);

			if(cont.tr.spin.energy <= cont.E.difEnergy){
				cont.num_spin = 13;
			}else{
				lowEnergy = true;
			}
			death = true;
		}

		// Records the chosen code in cont.GOBTrickData[0] unless the spin was fatal; this is the
		// same slot the branches above read to force a trick.
		if(cont.GOB && !cont.GOBRepeat && !death){
			cont.GOBTrickData[0] = cont.num_spin;
		}

		if(lowEnergy){
			text[0].text = "LOW ENERGY!";
		}

		// Cleared after each launch attempt; Update sets it again on the next airborne frame.
		FU = false;
	}
}
//////////////////////////////////////////////////////////////////////////////
//
//  Script to compare the IK-Rig pose to the pose of the animation.
//
//////////////////////////////////////////////////////////////////////////////

[System.Serializable]
public class CompareAnimRig : MonoBehaviour
{
  /// <summary>
  /// Paired by index with ikPose, which must be at least as long or OnDisable throws an index
  /// error.
  /// </summary>
  public Transform[] animPose;    //  The animations pose
  public Transform[] ikPose;      //  The IK-Rigs pose

  public void OnDisable()
  {
    // Copies only local rotations, leaving positions and scale of the IK bones as they were.
    for(int i = 0; i < animPose.Length; i++)
     ikPose[i].localRotation =    animPose[i].localRotation;
  }
}
