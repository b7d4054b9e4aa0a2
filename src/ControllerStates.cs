using UnityEngine;

/// <summary>
/// The state that the level's scripts share, on the GameObject tagged GUI.
/// </summary>
[System.Serializable]
public class ControllerStates : MonoBehaviour
{
	public JoystickJAVA R;
	public JoystickJAVA L;
	public SkillOnGame skill;
	public Energy E;
	public CrashHandler dead;
	public Parse Parse;
	public BikeOnGame[] bike;
	public int currentBike;
	public Trick tr;
	public Transform rbody;
	public WheelCollider WheelF;
	public WheelCollider WheelR;
	public GameObject camObj;

	public bool START = true;
	public bool FGround = true;
	public bool RGround = true;
	public int trigger;
	public int triggerRail;
	public bool pause;
	public bool Wrap;
	public int ride;
	public bool ScreenShots;
	public bool spinDeath;
	public int currentFrame;

	public int num_spin;
	public int num_trick;
	public int jPositionTrick;
	public int standLeg = 1;
	public int manualState;
	public int noseManualState;
	public float angle_spin_h;
	public float angle_spin_v;
	public float speed_spin_h;
	public float speed_spin_v;
	public float angle_landing;
	public float angle_front;
	public float angle_back;
	public float transfer_angle;
	public float distance_jump;

	public bool GOB;
	public bool GOBRepeat;
	public int[] GOBTrickData = new int[10];

	public virtual void Start()
	{
		// A second-chance reload resumes from the frame that Restart saved.
		if (PlayerPrefs.GetInt("ResetDeath") == 1)
			currentFrame = PlayerPrefs.GetInt("PrevioseFrame");
	}

	public virtual void Update()
	{
		FGround = WheelF.isGrounded;
		RGround = WheelR.isGrounded;
	}

	public virtual void FixedUpdate()
	{
		// Spin reads the frame after currentFrame, so the last frame is never current.
		if (START && currentFrame < Parse.result.Length - 2)
			currentFrame++;
	}
}
