// The objects that a level scene holds, built as the scene would hold them, for the example and the
// tests. Where Unity would deserialize the scene's data (the rider's IK targets, the recorded ride),
// a loop fills it in.
using System.Reflection;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.UI;

public class Level
{
	public readonly ControllerStates cont;
	public readonly CheckAngleSpin check;
	public readonly Score score;
	public readonly MissionOnLevel mission;
	public readonly Restart restart;
	public readonly UISecondChanseTrain secondChance;
	public readonly Trick trick;
	public readonly Spin spin;
	public readonly RigidbodyBike body;
	public readonly BipedIK ik;

	/// <summary>
	/// Both roots, GUI and Bike, are built inactive and only switched on at the end. AddComponent
	/// runs Awake and OnEnable only on an active object, so no component sees its fields before
	/// every reference below is wired. Start then runs on the next Engine.Frame.
	/// </summary>
	public Level(string scene, int rideFrames = 300)
	{
		// LoadScene destroys every root object left by a previous Level, so each Level starts from
		// an empty scene.
		Engine.LoadScene(scene);
		GameObject gui = new GameObject("GUI") { tag = "GUI" };
		gui.SetActive(false);
		cont = gui.AddComponent<ControllerStates>();
		cont.E = gui.AddComponent<Energy>();
		cont.dead = gui.AddComponent<CrashHandler>();
		cont.Parse = gui.AddComponent<Parse>();
		// One identical frame per ride frame: rotated 90 degrees about y, with both wheels at 300
		// rpm. ControllerStates.FixedUpdate stops currentFrame at Length - 2, which is 298 for the
		// default 300. A ride shorter than 3 frames never advances.
		cont.Parse.result = new ParseFrame[rideFrames];
		for (int i = 0; i < rideFrames; i++) cont.Parse.result[i] = new ParseFrame { bikeRot = new Vector3(0, 90, 0), WheelRrpm = 300, WheelFrpm = 300 };
		cont.R = Obj("R", gui.transform).AddComponent<JoystickJAVA>();
		cont.L = Obj("L", gui.transform).AddComponent<JoystickJAVA>();
		// skill already exists here because AddComponent filled the [Serializable] SkillOnGame
		// field with a new instance. SkillOnGame allows a move only above its threshold, so these
		// values leave flip, 360 and superman allowed.
		cont.skill.flip = 6;
		cont.skill.threesixty = 6;
		cont.skill.superman = 1;
		cont.distance_jump = 4;

		GameObject panel = Obj("SecondChance", gui.transform);
		secondChance = panel.AddComponent<UISecondChanseTrain>();
		secondChance.txt = Text("time", panel.transform);
		secondChance.animTxt = Text("anim", panel.transform);
		secondChance.animObj = Obj("animObj", panel.transform);
		// Created inactive under the GUI rather than under the panel, so it stays hidden when the
		// panel is shown.
		secondChance.crashedWindow = Obj("Crashed", gui.transform, false);
		UICrash crash = secondChance.crashedWindow.AddComponent<UICrash>();
		secondChance.btnGold = Obj("gold", panel.transform).AddComponent<Button>();
		secondChance.btnAds = Obj("ads", panel.transform).AddComponent<Button>();
		// Stays hidden until CrashHandler.Update sees death set and activates it, one time.
		panel.SetActive(false);
		cont.dead.crashWindow = panel;

		check = gui.AddComponent<CheckAngleSpin>();
		check.image = Obj("bar", gui.transform, false).AddComponent<Image>();
		check.text = new[] { Text("spinText", gui.transform) };

		mission = gui.AddComponent<MissionOnLevel>();
		// Four missions are held in parallel arrays indexed 0 to 3. completedMission starts all
		// false, and each curMission is a fresh trickOnMission with typeMission 0.
		mission.text = new Text[4];
		mission.checkBox = new GameObject[4];
		mission.completedMission = new bool[4];
		mission.curMission = new trickOnMission[4];
		for (int i = 0; i < 4; i++)
		{
			mission.text[i] = Text("mission" + i, gui.transform);
			mission.checkBox[i] = Obj("check" + i, gui.transform);
			mission.curMission[i] = new trickOnMission();
		}

		score = gui.AddComponent<Score>();
		score.cont = cont;
		score.mission = mission;
		score.transaction = Obj("transaction", gui.transform, false);
		score.text = Text("trickText", gui.transform);
		// The score Text and the crash window's Text are one object, so both show the same score.
		score.scre = crash.scr = Text("scoreText", gui.transform);
		score.comboText = Text("comboText", gui.transform);
		score.Results = Obj("Results", gui.transform, false);
		score.result = new[] { Text("r0", gui.transform), Text("r1", gui.transform) };
		score.newRecord = Obj("newRecord", gui.transform, false);
		score.visualComplete = Obj("visualComplete", gui.transform, false);
		UICompletedMission popup = score.visualComplete.AddComponent<UICompletedMission>();
		popup.open = Obj("open", score.visualComplete.transform, false).AddComponent<AnimManager>();
		popup.close = Obj("close", score.visualComplete.transform, false).AddComponent<AnimManager>();
		score.trick = new int[20];
		score.line = new float[20];
		score.lineName = new string[20];
		// Each entry starts as an empty string rather than null.
		for (int i = 0; i < 20; i++) score.lineName[i] = string.Empty;
		score.countScore = new float[23];
		// countScore[i] = 1 + 0.1 * i: index 0 gives 1.0, index 10 gives 2.0 and index 22 gives
		// 3.2.
		for (int i = 0; i < 23; i++) score.countScore[i] = 1 + i * 0.1f;

		gui.AddComponent<TimeManager>().cont = cont;
		restart = gui.AddComponent<Restart>();
		restart.cont = cont;
		restart.dmg = gui.AddComponent<Damage>();
		restart.ad = gui.AddComponent<UnityAds>();
		restart.prefabTrigger = new GameObject[10];
		// Ten inactive root objects, so the frame loop and GameObject.Find skip them, and the next
		// LoadScene destroys them.
		for (int i = 0; i < 10; i++) restart.prefabTrigger[i] = new GameObject("Trigger_" + i) { active = false };

		GameObject bike = new GameObject("Bike");
		bike.SetActive(false);
		cont.rbody = bike.transform;
		cont.WheelF = Obj("WheelF", bike.transform).AddComponent<WheelCollider>();
		cont.WheelR = Obj("WheelR", bike.transform).AddComponent<WheelCollider>();
		// The wheels are grounded and spinning at the recorded 300 rpm from the start.
		// ControllerStates.Update copies isGrounded into FGround and RGround each frame.
		cont.WheelF.isGrounded = cont.WheelR.isGrounded = true;
		cont.WheelF.rpm = cont.WheelR.rpm = 300;
		trick = bike.AddComponent<Trick>();
		spin = bike.AddComponent<Spin>();
		body = bike.AddComponent<RigidbodyBike>();
		// Every bike script and the level's bike entry share the one ControllerStates on the GUI.
		trick.cont = spin.cont = body.cont = cont;
		cont.tr = trick;
		cont.bike = new[] { new BikeOnGame { tr = trick, rbody = bike.transform } };
		GameObject rider = Obj("Rider", bike.transform);
		ik = rider.AddComponent<BipedIK>();
		rider.AddComponent<TargetOffsets>();
		trick.IK2 = ik;
		Fill(trick, bike.transform);
		Fill(spin, bike.transform);
		Fill(body, bike.transform);
		// Only public fields whose value is already a Target_trick get a target; a field still
		// null fails the pattern and is skipped. Each matching field gets its own child of the
		// bike, named after the field, and energy 10.
		foreach (FieldInfo f in typeof(Trick).GetFields())
		{
			if (f.GetValue(trick) is Target_trick t)
			{
				Fill(t, Obj(f.Name, bike.transform).transform);
				t.energy = 10;
			}
		}
		trick.threeSixtyEnergy = trick.backFlipEnergy = trick.frontFlipEnergy = 20;
		trick.tailwhip.speed = trick.tailwhipSpeed / 3;
		trick.opotailwhip.speed = trick.opotailwhipSpeed / 3;
		trick.barspin.speed = trick.opobarspin.speed = 40;
		trick.xup.speed = trick.decade.speed = 10;

		// The GUI goes active before the bike, so its components get Awake and OnEnable first.
		// Once active, FindWithTag("GUI") can find it.
		gui.SetActive(true);
		bike.SetActive(true);
	}

	/// <summary>Gives every unset Transform of the object a target of its own, as the scene's data would.</summary>
	private static void Fill(object target, Transform parent)
	{
		// Only public fields are visited. A Transform that is already set is kept, but a
		// Transform[] is always replaced with ten new children named after the field plus 0 to 9.
		foreach (FieldInfo f in target.GetType().GetFields())
		{
			if (f.FieldType == typeof(Transform) && f.GetValue(target) == null)
				f.SetValue(target, Obj(f.Name, parent).transform);
			else if (f.FieldType == typeof(Transform[]))
			{
				Transform[] list = new Transform[10];
				for (int i = 0; i < list.Length; i++) list[i] = Obj(f.Name + i, parent).transform;
				f.SetValue(target, list);
			}
		}
	}

	/// <summary>The wheels touch or leave the ground, as the physics would set them.</summary>
	public void Ground(bool down)
	{
		// Takes effect on the next Update, when ControllerStates copies isGrounded into FGround
		// and RGround.
		cont.WheelF.isGrounded = cont.WheelR.isGrounded = down;
	}

	/// <summary>The wheels leave the ramp: the track's trigger is 1 for that frame, then 0.</summary>
	public void TakeOff()
	{
		// Both are set before the frame, so that frame sees trigger 1 and both wheels off the
		// ground together. Afterward trigger is back to 0 while the wheels stay up.
		cont.trigger = 1;
		Ground(false);
		Engine.Frame();
		cont.trigger = 0;
	}

	/// <summary>A scene object under parent, active or not.</summary>
	public static GameObject Obj(string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		// A new GameObject is already active, so with the default only false changes anything.
		go.SetActive(active);
		return go;
	}

	public static Text Text(string name = "text", Transform parent = null)
	{
		return Obj(name, parent).AddComponent<Text>();
	}
}
