// The host's part for the tests: a fresh program run (its own persistentDataPath and PlayerPrefs,
// no objects, the engine's clock and input at rest) and the objects that a scene would hold.
global using static Level;
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Host
{
	protected Host()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Application.persistentDataPath = Directory.CreateTempSubdirectory("bmx").FullName;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Engine.LoadScene("Level_00");
		Engine.exceptions.Clear();
		Time.timeScale = 1;
		Input.heldKeys.Clear();
		Input.axes.Clear();
		Player.bArticle = new UnityScript.Lang.Array();
	}

	/// <summary>A scene object with its components, inactive while the scene's data is filled in; Wake activates it.</summary>
	protected static T Make<T>(string name = null, Transform parent = null) where T : Component
	{
		return Obj(name ?? typeof(T).Name, parent, false).AddComponent<T>();
	}

	protected static void Wake(params Component[] components)
	{
		foreach (Component c in components) c.gameObject.SetActive(true);
	}
}
