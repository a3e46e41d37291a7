/*
 * Base class for the scene tests: its constructor runs before every test, loads an empty level,
 * destroys all objects, clears saved values, restores time scale and network reachability, and
 * resets the static fields of the game's global-namespace types. The helpers step fixed 1/60 s
 * frames, capture console output with scripted input, build the gameplay scene and test whether a
 * named object is active. Parallel runs are disabled because every test shares this static state
 * and the console.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene: no objects, no saved values, no manager instances.
/// </summary>
public abstract class SceneTest
{
	protected SceneTest ()
	{
		Application.LoadLevel ("Empty");
		foreach (Transform t in UnityEngine.Object.FindObjectsOfType (typeof (Transform)))
			UnityEngine.Object.Destroy (t.gameObject);
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		// Resetting statics clears singleton instances and counters left by an earlier test; const
		// fields cannot be set, and readonly ones keep their initial values.
		foreach (Type type in typeof (GameManager).Assembly.GetTypes ().Where (t => t.Namespace == null))
			foreach (FieldInfo field in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly)
					field.SetValue (null, field.FieldType.IsValueType ? Activator.CreateInstance (field.FieldType) : null);
	}

	protected static void Frames (int count)
	{
		// Each step is 1/60 s, so Frames(60) advances one second.
		for (int i = 0; i < count; i++)
			Engine.Step (1f / 60f);
	}

	/// <summary>What the action prints, the player's view of banners, ads, dialogs and pages.</summary>
	protected static string Output (Action action, string input = "")
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		Console.SetIn (new StringReader (input));
		try
		{
			action ();
		}
		finally
		{
			// The console writer is put back even when the action throws, so later output is not
			// captured.
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	/// <summary>The gameplay scene as GamePlayController starts it, one frame in.</summary>
	protected static GamePlayController StartGamePlay ()
	{
		Load<DataManager> ("DataManager");
		Transform uiRoot = Load<Transform> ("UGUI Root");
		Load<Transform> ("GamePlay", t => t.tag = "MenuSystem", uiRoot);
		Load<Transform> ("MainMenu", t => t.tag = "MenuSystem", uiRoot);
		Load<CrossPromotionManager> ("CrossPromotionManager");
		Load<GameManager> ("GameManager");
		TextFlicker flicker = Load<Text> ("Objective").gameObject.AddComponent<TextFlicker> ();
		GamePlayController controller = Load<GamePlayController> ("GamePlayController", g => { g.objectiveText = flicker; g.fadePanel = new GameObject ("Fade"); g.fadePanel.SetActive (false); });
		Frames (1);
		return controller;
	}

	protected static bool Shown (string name)
	{
		// GameObject.Find only finds active objects, so a hidden panel counts as not shown.
		return GameObject.Find (name) != null;
	}
}
