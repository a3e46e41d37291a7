/*
 * Gameplay tests that build the play scene from an empty scene, either through
 * SceneTest.StartGamePlay or the Portals helper, then drive it by calling manager methods, sending
 * OnTriggerEnter messages and stepping frames. They check panel switching through GameManager, the
 * hunt objective and the delayed GameOver load, the score display and saved best score, item
 * purchases, and portal entry and exit. Each test reads shared singletons such as
 * DataManager.Instance and GameManager.Instance, so they rely on the base constructor resetting
 * them first.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class GameplayTests : SceneTest
{
	[Fact]
	public void GamePlayStart_ShowsItsPanelAndTheObjective ()
	{
		GamePlayController controller = StartGamePlay ();
		Assert.Same (controller.gameObject, GameManager.Instance.GamePlayControllerGO);
		Assert.Equal (GameManager.State.GAME_PLAY, GameManager.Instance.GetCurrentActiveState);
		Assert.True (Shown ("GamePlay"));
		Assert.False (Shown ("MainMenu"));
		Assert.Equal (0, DataManager.Instance.TotalHunt);
		// The hunt target is only bounded, so the objective text is built from whatever value this
		// run holds.
		Assert.InRange (DataManager.Instance.NumberOfHunt, 10, 19);
		Assert.Equal ("Kill " + DataManager.Instance.NumberOfHunt + " Zombies", GameObject.Find ("Objective").GetComponent<Text> ().text);
		Assert.True (controller.objectiveText.isBlink);
	}

	[Fact]
	public void Hunt_CompletesTheObjectiveThenLoadsGameOverThreeSecondsLater ()
	{
		GamePlayController controller = StartGamePlay ();
		DataManager data = DataManager.Instance;
		// Each CheckForGameOver call counts one kill, so this loop stops one kill short of the
		// target; 200 frames later the objective must still read "Kill".
		for (int kill = 1; kill < data.NumberOfHunt; kill++)
			data.CheckForGameOver ();
		Frames (200);
		Assert.StartsWith ("Kill", controller.objectiveText.GetComponent<Text> ().text);
		Assert.NotEqual ("GameOver", Application.loadedLevelName);

		data.CheckForGameOver ();
		Assert.Equal ("Objective Complete", controller.objectiveText.GetComponent<Text> ().text);
		// A call after the objective is complete must not queue a second load; Assert.Single below
		// checks that GameOver loads exactly once.
		data.CheckForGameOver ();
		// Three seconds is 180 steps of 1/60 s: after 175 steps the old level is still up, and the
		// next 10 steps cross the mark.
		Frames (175);
		Assert.NotEqual ("GameOver", Application.loadedLevelName);
		Assert.Single (Regex.Matches (Output (() => Frames (10)), "Level loaded: GameOver"));
		Assert.Equal ("GameOver", Application.loadedLevelName);
		// Destroyed objects convert to false, so the level load removed the controller while the
		// data and game managers stayed alive.
		Assert.False (controller);
		Assert.True (data);
		Assert.True (GameManager.Instance);
	}

	/// <summary>
	/// Swapped into GameManager's state table so the test can count how often the manager forwards
	/// Update and FixedUpdate to the active state.
	/// </summary>
	class CountingState : GameState
	{
		public int updates, fixedUpdates;
		public override void Update () { updates++; }
		public override void FixedUpdate () { fixedUpdates++; }
	}

	[Fact]
	public void ChangeState_HidesTheOldPanelShowsTheNewAndRunsTheActiveState ()
	{
		StartGamePlay ();
		GameManager.Instance.ChangeState (GameManager.State.MAIN_MENU);
		Assert.False (Shown ("GamePlay"));
		Assert.True (Shown ("MainMenu"));

		CountingState help = new CountingState ();
		GameManager.Instance.gameState[(int)GameManager.State.HELP] = help;
		GameManager.Instance.ChangeState (GameManager.State.HELP);
		Assert.False (Shown ("MainMenu"));
		// Three frames give three of each, so the active state gets one FixedUpdate per 1/60 s
		// step.
		Frames (3);
		Assert.Equal (3, help.updates);
		Assert.Equal (3, help.fixedUpdates);
	}

	[Fact]
	public void GetAllNguiPanels_ThrowsOnTwoPanelsOfOneName ()
	{
		StartGamePlay ();
		// A second MenuSystem object named GamePlay under the same root; panel collection is
		// expected to throw ArgumentException on the repeated name.
		Load<Transform> ("GamePlay", t => t.tag = "MenuSystem", GameObject.Find ("UGUI Root").transform);
		Assert.Throws<ArgumentException> (() => GameManager.Instance.GetAllNguiPanels ());
	}

	ScoreManager Score (Action<ScoreManager> set)
	{
		// Wires the three texts before the caller's settings, then steps one frame so the
		// manager's first-frame display is in place for the asserts.
		ScoreManager score = Load<ScoreManager> ("ScoreManager", s => { s.field = Load<Text> ("Score"); s.totalKill = Load<Text> ("Kills"); s.highScoreField = Load<Text> ("Best"); set (s); });
		Frames (1);
		return score;
	}

	[Fact]
	public void Score_ShowsScoreAndKillsAndSavesANewBest ()
	{
		// A saved best of 50 sits above the starting score of 5, so the best field shows 50 until
		// Add(60) lifts the score to 65 and that is saved.
		PlayerPrefs.SetInt ("sumHS", 50);
		ScoreManager score = Score (s => { s.initialScore = 5; s.initialKill = 2; });
		Assert.Equal ("Score:5", score.field.text);
		Assert.Equal ("Total Kill:2", score.totalKill.text);
		Assert.Equal ("50", score.highScoreField.text);

		// The kill counter is bumped directly; the kills text only shows 3 after Add, so the test
		// relies on Add refreshing every field.
		SumScore.totalKill++;
		SumScore.Add (60);
		Assert.Equal ("Score:65", score.field.text);
		Assert.Equal ("Total Kill:3", score.totalKill.text);
		Assert.Equal ("65", score.highScoreField.text);
		Assert.Equal (65, PlayerPrefs.GetInt ("sumHS"));
	}

	[Fact]
	public void Score_KeepsAboveZeroAndUnsavedWhenSoSet ()
	{
		// With negatives disallowed, Add(-10) from 0 stays at 0, and with storing off the later
		// score of 30 writes no sumHS key.
		Score (s => { s.allowNegative = false; s.storeHighScore = false; });
		SumScore.Add (-10);
		Assert.Equal (0, SumScore.Score);
		SumScore.Add (30);
		Assert.False (PlayerPrefs.HasKey ("sumHS"));

		// Clearing the instance lets a new manager take over; the score was 30, yet Add(-10) gives
		// -10, so the new manager restarted it from 0 with negatives allowed.
		ScoreManager.instance = null;
		Score (s => { });
		SumScore.Add (-10);
		Assert.Equal (-10, SumScore.Score);
	}

	[Fact]
	public void ItemPurchase_UnlocksTheSelectedItemThroughTheActiveScreen ()
	{
		StartGamePlay ();
		DataManager data = DataManager.Instance;
		data.SelectedItem = 3;
		data.ItemPurchase ();
		Assert.True (data.GetCharacter ("Character3"));

		// With the gameplay controller cleared and the character screen active, the purchase has
		// to go through charaterSelection instead.
		GameManager.Instance.ChangeState (GameManager.State.CHARACTER_SELECTION);
		GameManager.Instance.GamePlayControllerGO = null;
		data.charaterSelection = Load<CharacterSelectionController> ("Character_Selection_Screen").gameObject;
		data.SelectedItem = 4;
		data.ItemPurchase ();
		Assert.True (data.GetCharacter ("Character4"));
		// Only the selected item unlocks.
		Assert.False (data.GetCharacter ("Character5"));
	}

	[Fact]
	public void PurchaseSucessFromGamePlay_UnlocksThroughTheRegisteredController ()
	{
		StartGamePlay ();
		DataManager.Instance.SelectedItem = 2;
		GameManager.Instance.PurchaseSucessFromGamePlay ();
		Assert.True (DataManager.Instance.GetCharacter ("Character2"));
	}

	Collider player;
	Portal entrance, exit;
	Transform enemies1, enemies2;

	/// <summary>
	/// Builds one entrance and one exit sharing two enemy parents: the exit's three targets sit at
	/// x 1, 2 and 3, the entrance sends the player to (50, 0, 50), and spawn point i sits at (60 +
	/// i, 0, 50) with waypoint group i.
	/// </summary>
	void Portals (int number)
	{
		StartGamePlay ();
		player = Load<Collider> ("Player", c => c.tag = "Player");
		enemies1 = Load<Transform> ("Enemies1");
		enemies2 = Load<Transform> ("Enemies2");
		exit = Load<Portal> ("Exit", p =>
		{
			p.isExitPortal = true;
			p.exitAppearPortal1 = Load<Transform> ("Out1", t => t.position = new Vector3 (1f, 0f, 0f));
			p.exitAppearPortal2 = Load<Transform> ("Out2", t => t.position = new Vector3 (2f, 0f, 0f));
			p.exitAppearPortal3 = Load<Transform> ("Out3", t => t.position = new Vector3 (3f, 0f, 0f));
			p.EnemyParent1 = enemies1;
			p.EnemyParent2 = enemies2;
		});
		entrance = Load<Portal> ("Entrance", p =>
		{
			p.EnterPortalNumber = number;
			p.conectedportal = exit;
			p.ExitPortalAppear = Load<Transform> ("Inside", t => t.position = new Vector3 (50f, 0f, 50f));
			p.EnemyParent1 = enemies1;
			p.EnemyParent2 = enemies2;
			p.NPCAk47 = Load<AI> ("AK47").gameObject;
			p.NpcM4 = Load<AI> ("M4").gameObject;
			p.EnemySpawnPos = new Transform[5];
			p.waypointGroup1 = new WaypointGroup[5];
			for (int i = 0; i < 5; i++)
			{
				Vector3 position = new Vector3 (60f + i, 0f, 50f);
				p.EnemySpawnPos[i] = Load<Transform> ("Spawn" + i, t => t.position = position);
				p.waypointGroup1[i] = Load<WaypointGroup> ("Waypoints" + i);
			}
			p.huntPlayer = true;
		});
		Frames (1);
	}

	[Fact]
	public void Portals_SpawnOnceOnEntryAndSendThePlayerBackByNumber ()
	{
		Portals (1);
		// Stands in for the physics engine reporting the player entering the trigger.
		entrance.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal ("(50.0, 0.0, 50.0)", player.transform.position.ToString ());
		Assert.True (Shown ("Enemies1"));
		Assert.False (Shown ("Enemies2"));
		Assert.True (Shown ("Fade"));
		// The exit records which entrance number the player came through.
		Assert.Equal (1, exit.EnterPortalNumber);
		int spawned = 0;
		foreach (Transform npc in enemies1)
		{
			AI ai = npc.GetComponent<AI> ();
			Assert.Equal (new Vector3 (60f + spawned, 0f, 50f), npc.position);
			Assert.Same (entrance.waypointGroup1[spawned++], ai.waypointGroup);
			// Every spawned NPC hunts the player rather than patrolling or standing watch.
			Assert.True (ai.spawned && ai.huntPlayer && !ai.walkOnPatrol && !ai.standWatch);
		}
		Assert.Equal (entrance.NpcsToSpawn, spawned);
		Assert.InRange (spawned, 2, 5);
		// The fade panel is gone after 61 frames, just over one second.
		Frames (61);
		Assert.False (Shown ("Fade"));

		// A second entry spawns nothing more, as the count below shows.
		entrance.gameObject.SendMessage ("OnTriggerEnter", player);
		exit.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal (spawned, enemies1.Cast<Transform> ().Count ());
		// Entrance number 1 sends the player to the first exit target at x 1, and leaving hides
		// both enemy groups.
		Assert.Equal ("(1.0, 0.0, 0.0)", player.transform.position.ToString ());
		Assert.False (Shown ("Enemies1"));
		Assert.False (Shown ("Enemies2"));
	}

	[Fact]
	public void Portals_IgnoreAllButThePlayerAndFollowTheirNumber ()
	{
		Portals (2);
		// A collider without the Player tag is ignored: no fade and no number passed to the exit.
		entrance.gameObject.SendMessage ("OnTriggerEnter", Load<Collider> ("Zombie"));
		Assert.False (Shown ("Fade"));
		Assert.Equal (0, exit.EnterPortalNumber);

		entrance.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.True (Shown ("Enemies2"));
		Assert.False (Shown ("Enemies1"));
		Assert.Equal (entrance.NpcsToSpawn, enemies2.Cast<Transform> ().Count ());
		exit.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal ("(2.0, 0.0, 0.0)", player.transform.position.ToString ());

		// Number 3 sends the player to x 3; number 4 has no target, so the position stays where
		// the last exit left it.
		exit.EnterPortalNumber = 3;
		exit.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal ("(3.0, 0.0, 0.0)", player.transform.position.ToString ());
		exit.EnterPortalNumber = 4;
		exit.gameObject.SendMessage ("OnTriggerEnter", player);
		Assert.Equal ("(3.0, 0.0, 0.0)", player.transform.position.ToString ());
	}
}
