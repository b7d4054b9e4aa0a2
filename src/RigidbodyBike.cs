/*
 * Spins the two wheel meshes every frame once cont.START is set. The spin comes from the live
 * wheel-collider rpm, or from the recorded frame cont.Parse.result[cont.currentFrame] when
 * cont.Wrap is set. The class also samples device tilt while grounded and can adjust suspension
 * distance. All state it reads comes from the ControllerStates in cont.
 */
using UnityEngine;

public class RigidbodyBike : MonoBehaviour
{
	public ControllerStates cont;

	public Transform WFmesh;

	public Transform WRmesh;

	public Transform fork;

	public Vector3 startVelocity;

	private float rot_z;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (cont.START)
		{
			rotateWheel();
		}
		if (!cont.FGround && !cont.RGround && cont.START)
		{
			return;
		}
		// Tilt is sampled only while at least one wheel touches the ground and num_spin is neither
		// 10 nor 11. Once START is set, a bike in the air returns above and keeps its last value.
		if ((cont.RGround || cont.FGround) && (cont.num_spin != 10 && cont.num_spin != 11))
		{
			rot_z = Input.acceleration.z;
		}
	}

	public virtual void SusDistance()
	{
		if (cont.trigger == 11)
		{
			// A max step of 10 covers any realistic gap, so each call sets the distance straight
			// to 0.1 when trigger is 11 and to 0.082 otherwise.
			cont.WheelF.suspensionDistance = Mathf.MoveTowards(cont.WheelF.suspensionDistance, 0.1f, 10);
			cont.WheelR.suspensionDistance = Mathf.MoveTowards(cont.WheelR.suspensionDistance, 0.1f, 10);
		}
		else
		{
			cont.WheelF.suspensionDistance = Mathf.MoveTowards(cont.WheelF.suspensionDistance, 0.082f, 10);
			cont.WheelR.suspensionDistance = Mathf.MoveTowards(cont.WheelR.suspensionDistance, 0.082f, 10);
		}
	}

	public virtual void rotateWheel()
	{
		if (!cont.Wrap)
		{
			// rpm times 6 gives degrees per second (360 / 60), scaled by the frame time; 100 rpm
			// over 0.02 s turns the mesh 12 degrees.
			WRmesh.transform.Rotate(0, 0, cont.WheelR.rpm * 6 * Time.deltaTime);
			WFmesh.transform.Rotate(0, 0, cont.WheelF.rpm * 6 * Time.deltaTime);
		}
		else
		{
			WRmesh.transform.Rotate(0, 0, cont.Parse.result[cont.currentFrame].WheelRrpm * 6 * Time.deltaTime);
			WFmesh.transform.Rotate(0, 0, cont.Parse.result[cont.currentFrame].WheelFrpm * 6 * Time.deltaTime);
		}
	}
}
