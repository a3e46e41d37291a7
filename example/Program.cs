// The start: loads the gameplay scene as Unity would (its objects, their scripts and the values set
// on them, each object woken once set up), then runs it frame by frame on the engine stand-in,
// doing at set frames what the player, the physics engine and the FPS kit would.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using static UnityEngine.Engine;

static class Program
{
	/// <summary>
	/// Last text printed for each label, so Watch writes a line only when a watched value changes.
	/// </summary>
	static Dictionary<string, string> seen = new Dictionary<string, string> ();

	/// <summary>
	/// An empty marker object at height 1; portals and spawns use these only as positions.
	/// </summary>
	static Transform Point (string name, float x, float z)
	{
		return Load<Transform> (name, t => t.position = new Vector3 (x, 1f, z));
	}

	static void Watch (string what, object value)
	{
		string text = value.ToString ();
		string last;
		// The first value for a label always prints; after that, only a text different from the
		// last one does.
		if (!seen.TryGetValue (what, out last) || last != text)
			Console.WriteLine (what + ": " + text);
		seen[what] = text;
	}

	/// <summary>
	/// Each Load runs the object's Awake before it returns, so the singletons that later scripts
	/// reach through Instance are loaded first. Start runs for all of them together on the first
	/// Step, after the whole scene exists.
	/// </summary>
	static void Main ()
	{
		Load<DataManager> ("DataManager");
		// The callback runs while the object is still inactive, so the flags, all set to 1, are in
		// place before WebManager wakes.
		Load<WebManager> ("WebManager", w => w.CurrentGameData = new GameData { Chartboost = 1, Leadbolt = 1, AdmobFullScreen = 1, AdmobBanner = 1, Islive = 1 });
		Load<VedioRewardManager> ("VedioRewardManager");
		Load<AdsManager> ("AdsManager");
		Load<DialogManager> ("DialogManager");
		// The image path must be set here, before activation, because CrossPromotionManager reads
		// the file in Awake.
		Load<CrossPromotionManager> ("CrossPromotionManager", c => c.crossPromotionInfo.LandscapeImagePath = Path.Combine (AppContext.BaseDirectory, "promo.png"));

		Transform uiRoot = Load<Transform> ("UGUI Root");
		// The object is named after the GamePlay state class, since GameState looks its panel up
		// by the state's class name.
		GameObject gamePlayPanel = Load<Transform> ("GamePlay", t => t.tag = "MenuSystem", uiRoot).gameObject;
		// Loaded inactive, so the promotion panel stays hidden until a script shows it.
		Image promoImage = Load<Image> ("CrossPromoPanel", null, uiRoot, false);
		Load<GameManager> ("GameManager", g => { g.panelCrossPromo = promoImage.gameObject; g.crossPromoImage = promoImage; });
		Text objective = Load<Text> ("ObjectiveText");
		// Added after Load, so TextFlicker wakes at once on the already active object.
		TextFlicker flicker = objective.gameObject.AddComponent<TextFlicker> ();
		GameObject fade = Load<Transform> ("FadePanel", null, uiRoot, false).gameObject;
		Load<GamePlayController> ("GamePlayController", g => { g.objectiveText = flicker; g.fadePanel = fade; });
		ScoreManager score = Load<ScoreManager> ("ScoreManager", s => { s.field = Load<Text> ("ScoreText"); s.totalKill = Load<Text> ("KillText"); s.highScoreField = Load<Text> ("HighScoreText"); });

		FPSPlayer player = Load<FPSPlayer> ("Player", p => { p.tag = "Player"; p.gameObject.layer = 11; p.transform.position = new Vector3 (0f, 1f, 0f); });
		// This collider is what the loop passes to OnTriggerEnter, standing in for the physics
		// engine's contact.
		Collider playerCollider = player.gameObject.AddComponent<Collider> ();
		Load<Camera> ("Main Camera", c => { c.tag = "MainCamera"; c.gameObject.AddComponent<CameraControl> ().playerObj = player.gameObject; c.gameObject.AddComponent<WorldRecenter> (); });

		Transform enemies1 = Load<Transform> ("Enemies1", null, null, false);
		Transform enemies2 = Load<Transform> ("Enemies2", null, null, false);
		// The exit portal is loaded first so the entrance can hold a reference to it in
		// conectedportal.
		Portal exit = Load<Portal> ("ExitPortal", p =>
		{
			p.isExitPortal = true;
			p.exitAppearPortal1 = Point ("ExitAppear1", 5f, 5f);
			p.exitAppearPortal2 = Point ("ExitAppear2", 10f, 5f);
			p.exitAppearPortal3 = Point ("ExitAppear3", 15f, 5f);
			p.EnemyParent1 = enemies1;
			p.EnemyParent2 = enemies2;
		});
		Portal entrance = Load<Portal> ("EntrancePortal", p =>
		{
			p.EnterPortalNumber = 1;
			p.conectedportal = exit;
			p.ExitPortalAppear = Point ("HouseInside", 100f, 100f);
			p.EnemyParent1 = enemies1;
			p.EnemyParent2 = enemies2;
			p.NPCAk47 = Load<AI> ("NPC_AK47").gameObject;
			p.NpcM4 = Load<AI> ("NPC_M4").gameObject;
			p.EnemySpawnPos = new Transform[5];
			p.waypointGroup1 = new WaypointGroup[5];
			for (int i = 0; i < 5; i++)
			{
				// Spawn points run along z = 110 at x = 100, 103, 106, 109 and 112.
				p.EnemySpawnPos[i] = Point ("SpawnPoint" + i, 100f + 3f * i, 110f);
				p.waypointGroup1[i] = Load<WaypointGroup> ("Waypoints" + i);
			}
			p.huntPlayer = true;
		});

		Animator zombie = Load<Animator> ("Zombie", a => a.gameObject.AddComponent<MyTestZombie> ());
		MyZombieProjectile projectile = Load<MyZombieProjectile> ("ZombieProjectile", p => { p.damage = 25f; p.BulletSpeed = 20f; p.transform.position = new Vector3 (0f, 1f, -20f); });
		RotateBlades blades = Load<RotateBlades> ("Blades", b => { b.axis = new Vector3 (0f, 1f, 0f); b.rotateSpeed = 90f; });
		Load<DestroterAuto> ("Debris", d => d.timeOut = 2f);

		// At most 1200 steps of 1/60 s, which is 20 simulated seconds, ending early once a level
		// named GameOver is loaded.
		for (int frame = 1; frame <= 1200 && Application.loadedLevelName != "GameOver"; frame++)
		{
			// Input clears released keys at the end of Step, so GetKeyUp(P) is true for this one
			// frame only.
			if (frame == 30)
				Input.ReleaseKey (KeyCode.P);
			// The projectile starts at z = -20. Once it reaches the player's z, it gets the
			// trigger every frame for as long as it lives, because a destroyed object converts to
			// false.
			if (projectile && projectile.transform.position.z >= player.transform.position.z)
				projectile.gameObject.SendMessage ("OnTriggerEnter", playerCollider);
			// The player enters the entrance portal at frame 120 (2 s) and the exit portal at
			// frame 240 (4 s).
			if (frame == 120)
				entrance.gameObject.SendMessage ("OnTriggerEnter", playerCollider);
			if (frame == 240)
				exit.gameObject.SendMessage ("OnTriggerEnter", playerCollider);
			// From frame 300, every 20 frames (300, 320, 340 and so on), the player scores one
			// kill worth 10 points until the hunt count is reached.
			if (frame >= 300 && frame % 20 == 0 && DataManager.Instance.TotalHunt < DataManager.Instance.NumberOfHunt)
			{
				SumScore.totalKill++;
				SumScore.Add (10);
				DataManager.Instance.CheckForGameOver ();
			}
			// Scripted events go before Step so that the frame's scripts see them.
			Step (1f / 60f);

			// Read after Step, so each Watch reports the state the frame left.
			Watch ("GamePlay panel shown", gamePlayPanel.activeSelf);
			Watch ("Cross promotion", promoImage.gameObject.activeSelf ? promoImage.sprite.rect.width + "x" + promoImage.sprite.rect.height : "hidden");
			Watch ("Objective", objective.text);
			Watch ("Fade shown", fade.activeSelf);
			Watch ("Score", score.field.text + " " + score.totalKill.text + " best " + score.highScoreField.text);
			Watch ("Player at", player.transform.position);
			Watch ("Player hit points", player.hitPoints);
			Watch ("Zombie runs", zombie.GetBool ("Run"));
			Watch ("Debris", GameObject.Find ("Debris") ? "there" : "destroyed");
			// Once per simulated second.
			if (frame % 60 == 0)
				Console.WriteLine ("Blades forward: " + blades.transform.rotation * Vector3.forward);
		}

		// The GameOver screen asks for a review and shows a full-screen ad.
		DialogManager.Instance.ShowDialogBoxOnGameOver ();
		AdsManager.Instance.ShowFullScreenAds ();
	}
}
