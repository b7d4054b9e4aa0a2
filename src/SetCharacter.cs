/*
 * Connects the rider's IK rigs to the selected bike when a level starts. Start finds
 * ControllerStates on the GUI-tagged object, gives it the first-person camera, and parents the
 * start-animation rig and the trick rig to the bike's rigidbody at the same local offset. The
 * start rig's BipedIK drives the bike first. Update later switches to trickIK and sends SetIK,
 * either when startAnim is gone or one second after the first Update, then disables itself. The
 * TrickIK coroutine performs the same handover after a fixed step and 1.5 s.
 */
using UnityEngine;
using System.Collections;

using RootMotion.FinalIK;

public class SetCharacter : MonoBehaviour
{
	private ControllerStates cont;

	public BipedIK trickIK;

	public GameObject camFirst;

	public Transform startAnim;

	public Vector3 localPosAnim;

	private int currentBike;

	public bool firstUpd;

	public float startTime;

	public virtual void Start()
	{
		cont = (ControllerStates)GameObject.FindWithTag("GUI").GetComponent("ControllerStates");
		// START is cleared only on a fresh load, not a second chance, and only when "First load
		// level" is 1 and Tutor is not 1.
		if (PlayerPrefs.GetInt("ResetDeath") != 1 && PlayerPrefs.GetInt("First load level") == 1 && PlayerPrefs.GetInt("Tutor") != 1)
		{
			cont.START = false;
		}
		cont.camObj = camFirst;
		// Bike is stored 1-based, so Bike 2 selects cont.bike[1].
		currentBike = PlayerPrefs.GetInt("Bike") - 1;
		cont.bike[currentBike].tr.IK2 = (BipedIK)startAnim.GetComponent(typeof(BipedIK));
		// Both rigs get the same local position on the bike body. Only the start rig's rotation is
		// reset.
		startAnim.SetParent( cont.bike[currentBike].rbody,true);
		trickIK.transform.SetParent(cont.bike[currentBike].rbody, true);
		startAnim.localPosition = localPosAnim;
		startAnim.localRotation = Quaternion.Euler(0, 0, 0);
		trickIK.transform.localPosition = localPosAnim;
	}

	public virtual void Update()
	{
		// The first Update only records startTime. Later frames measure the one-second delay from
		// that moment.
		if (firstUpd)
		{
			// Unity's null comparison also treats a destroyed startAnim as null, so the handover
			// happens at once in that case.
			if (!(startAnim != null)  )
			{
				cont.bike[currentBike].tr.IK2 = trickIK;
				cont.bike[currentBike].rbody.SendMessage("SetIK");
				enabled = false;
			}
			else
			{
				if (!(Time.time - startTime <= 1f) )
				{
					cont.bike[currentBike].tr.IK2 = trickIK;
					cont.bike[currentBike].rbody.SendMessage("SetIK");
					enabled = false;
				}
			}
		}
		else
		{
			startTime = Time.time;
		}
		firstUpd = true;
	}

	public virtual IEnumerator TrickIK()
	{
		// Waits one fixed physics step before choosing an immediate handover or a 1.5 s delay.
		yield return new WaitForFixedUpdate();
		if (!(startAnim != null) )
		{
			cont.bike[currentBike].tr.IK2 = trickIK;
			cont.bike[currentBike].rbody.SendMessage("SetIK");
		}
		else
		{
			yield return new WaitForSeconds(1.5f);
			cont.bike[currentBike].tr.IK2 = trickIK;
			cont.bike[currentBike].rbody.SendMessage("SetIK");
			Debug.Log("Change to game person");
		}
	}
}
