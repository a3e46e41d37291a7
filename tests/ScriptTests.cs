/*
 * Tests of single gameplay scripts, each loaded alone into an empty scene and run by stepping
 * frames, sending trigger messages or pressing keys. They cover text blinking, saved data
 * surviving a restarted DataManager, zombie projectiles moving and dealing damage by layer, a key
 * toggle on an animator, blade rotation, timed self-destruction and shifting the world back toward
 * the origin.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.Engine;

public class ScriptTests : SceneTest
{
	[Fact]
	public void TextFlicker_BlinksDownAndUpThenStopsHidden ()
	{
		TextFlicker flicker = Load<Text> ("Text").gameObject.AddComponent<TextFlicker> ();
		Text text = flicker.GetComponent<Text> ();
		Frames (1);
		flicker.StartBlinking ("Kill 12 Zombies");
		// A second call while blinking is ignored, as the final text shows.
		flicker.StartBlinking ("Ignored while blinking");
		List<float> alphas = new List<float> ();
		// The 1000-frame cap keeps the test from hanging if blinking never stops.
		for (int frame = 0; frame < 1000 && flicker.isBlink; frame++)
		{
			Frames (1);
			alphas.Add (text.color.a);
		}
		Assert.Equal ("Kill 12 Zombies", text.text);
		Assert.False (flicker.isBlink);
		Assert.Equal (flicker.numberOfBlink, flicker.blinking);
		Assert.Equal (0f, text.color.a);
		int top = alphas.IndexOf (1f);
		// Alpha first rises, peaks at exactly 1 and then falls, ending at 0.
		Assert.True (alphas[1] > alphas[0] && alphas[top + 1] < alphas[top]);
	}

	[Fact]
	public void DataManager_DefaultsUnlocksAndSavedValuesSurviveANewManager ()
	{
		DataManager data = Load<DataManager> ("DataManager");
		Assert.Equal (0.5f, data.GameMusicValue);
		Assert.Equal (0.5f, data.GameSoundValue);
		Assert.Equal (1, data.TotalCoin);
		Assert.Equal (1, data.SpinWheelChance);
		Assert.Equal (0, data.SelectedItem);
		Assert.False (data.GetCharacter ("Character2"));
		Assert.False (data.GetLevel ("Level2"));
		data.TotalCoin = 40;
		data.SetCharacter ("Character2");
		data.SetLevel ("Level2");

		DataManager copy = Load<DataManager> ("DataManager");
		// A second DataManager is destroyed and the first stays the instance.
		Assert.False (copy);
		Assert.Same (data, DataManager.Instance);

		// Clearing the private instance stands in for a restart; the values below come back from
		// PlayerPrefs, which are cleared only between tests.
		typeof (DataManager).GetField ("_instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue (null, null);
		DataManager restarted = Load<DataManager> ("DataManager");
		Assert.Same (restarted, DataManager.Instance);
		Assert.Equal (40, restarted.TotalCoin);
		Assert.True (restarted.GetCharacter ("Character2"));
		Assert.True (restarted.GetLevel ("Level2"));
		Assert.False (restarted.GetLevel ("Level3"));
	}

	FPSPlayer player;

	MyZombieProjectile Fire ()
	{
		// The player and camera are created once per test and shared by every projectile it fires.
		if (player == null)
		{
			player = Load<FPSPlayer> ("Player");
			Load<Camera> ("Main Camera", c => { c.tag = "MainCamera"; c.gameObject.AddComponent<CameraControl> ().playerObj = player.gameObject; });
		}
		// Euler(0, 90, 0) turns forward (0, 0, 1) into (1, 0, 0), so at 6 units a second the
		// projectile moves along +x.
		MyZombieProjectile projectile = Load<MyZombieProjectile> ("Projectile", p => { p.damage = 10f; p.BulletSpeed = 6f; p.transform.rotation = Quaternion.Euler (0f, 90f, 0f); });
		Frames (1);
		return projectile;
	}

	/// <summary>The physics engine's part: the projectile enters the target's trigger; true when it is destroyed.</summary>
	static bool Hits (MyZombieProjectile projectile, GameObject target)
	{
		// Destroyed objects convert to false, so the return is true once the projectile is gone.
		projectile.gameObject.SendMessage ("OnTriggerEnter", target.AddComponent<Collider> ());
		return !projectile;
	}

	[Fact]
	public void ZombieProjectile_FliesAlongItsForwardAndHurtsThePlayer ()
	{
		MyZombieProjectile projectile = Fire ();
		// One frame in Fire plus 59 here make 60 frames, one second, so x reaches 6.
		Frames (59);
		Assert.Equal (6f, projectile.transform.position.x, 2);
		Assert.Equal (0f, projectile.transform.position.z, 2);

		GameObject body = new GameObject ("Body") { layer = 11 };
		FPSPlayer hurt = body.AddComponent<FPSPlayer> ();
		Assert.True (Hits (projectile, body));
		// The player on layer 11 loses the projectile's damage of 10, from 100 to 90.
		Assert.Equal (90f, hurt.hitPoints);
	}

	[Fact]
	public void ZombieProjectile_DamagesByTheLayerItEnters ()
	{
		GameObject ground = new GameObject ("Ground");
		AppleFall apple = ground.AddComponent<AppleFall> ();
		BreakableObject crate = ground.AddComponent<BreakableObject> ();
		Assert.True (Hits (Fire (), ground));
		Assert.Equal (90f, apple.hitPoints);
		Assert.Equal (100f, crate.hitPoints);
		// A hit on layer 0 damages the apple but not the crate and stamps the player's last hit
		// time; even a bare object there destroys the projectile.
		Assert.Equal (Time.time, player.lastHitTime);
		Assert.True (Hits (Fire (), new GameObject ("Bare")));

		GameObject glass = new GameObject ("Glass") { layer = 1 };
		BreakableObject pane = glass.AddComponent<BreakableObject> ();
		// On layer 1 a breakable takes damage but the projectile keeps going.
		Assert.False (Hits (Fire (), glass));
		Assert.Equal (90f, pane.hitPoints);

		GameObject body = new GameObject ("Body") { layer = 20 };
		FPSPlayer hurt = body.AddComponent<FPSPlayer> ();
		LeanColliderDamage lean = body.AddComponent<LeanColliderDamage> ();
		// On layer 20 both the player and the lean collider take the 10 damage.
		Assert.True (Hits (Fire (), body));
		Assert.Equal (90f, hurt.hitPoints);
		Assert.Equal (90f, lean.hitPoints);

		GameObject wall = new GameObject ("Wall") { layer = 5 };
		BreakableObject brick = wall.AddComponent<BreakableObject> ();
		// On layer 5 nothing is damaged and the projectile survives.
		Assert.False (Hits (Fire (), wall));
		Assert.Equal (100f, brick.hitPoints);
	}

	[Fact]
	public void TestZombie_PReleasedTogglesRun ()
	{
		Animator animator = Load<Animator> ("Zombie", a => a.gameObject.AddComponent<MyTestZombie> ());
		Frames (1);
		Assert.False (animator.GetBool ("Run"));
		// Each release of P flips the Run flag.
		Input.ReleaseKey (KeyCode.P);
		Frames (2);
		Assert.True (animator.GetBool ("Run"));
		Input.ReleaseKey (KeyCode.P);
		Frames (1);
		Assert.False (animator.GetBool ("Run"));
	}

	[Fact]
	public void RotateBlades_TurnsAxisTimesSpeedDegreesASecond ()
	{
		RotateBlades blades = Load<RotateBlades> ("Blades", b => { b.axis = new Vector3 (0f, 1f, 0f); b.rotateSpeed = 90f; });
		// Sixty frames are one second, so a 90 degree a second turn about y takes forward to +x.
		Frames (60);
		Vector3 forward = blades.transform.rotation * Vector3.forward;
		Assert.Equal (1f, forward.x, 3);
		Assert.Equal (0f, forward.z, 3);
	}

	[Fact]
	public void DestroterAuto_DestroysTimeOutAfterTheLastEnable ()
	{
		DestroterAuto debris = Load<DestroterAuto> ("Debris", d => { d.timeOut = 1f; d.detachChildren = true; });
		GameObject kept = new GameObject ("Kept");
		kept.transform.parent = debris.transform;
		DestroterAuto shell = Load<DestroterAuto> ("Shell", d => d.timeOut = 1f);
		GameObject lost = new GameObject ("Lost");
		lost.transform.parent = shell.transform;
		// Disabled after 45 frames, the debris restarts its 1 s clock when re-enabled: 45 frames
		// later it is still alive, while the shell, never disabled, was destroyed at 60 frames
		// along with its child.
		Frames (45);
		debris.gameObject.SetActive (false);
		Frames (30);
		Assert.True (debris);
		debris.gameObject.SetActive (true);
		Frames (45);
		Assert.True (debris);
		Assert.False (shell);
		Assert.False (lost);
		Frames (20);
		Assert.False (debris);
		Assert.True (kept);
		// With detachChildren set, the child outlives the debris and is left without a parent.
		Assert.Null (kept.transform.parent);
	}

	[Fact]
	public void WorldRecenter_ShiftsRootObjectsBackPastTheThreshold ()
	{
		WorldRecenter recenter = Load<WorldRecenter> ("Camera", w => w.transform.position = new Vector3 (800f, 5f, 0f));
		Transform house = Load<Transform> ("House", t => t.position = new Vector3 (790f, 0f, 100f));
		Transform door = Load<Transform> ("Door", t => t.position = new Vector3 (791f, 0f, 100f), house);
		Transform sky = Load<Transform> ("Sky", t => { t.position = new Vector3 (800f, 0f, 0f); t.gameObject.layer = 14; });
		ParticleEmitter smoke = Load<ParticleEmitter> ("Smoke", p => p.particles = new[] { new Particle { position = new Vector3 (805f, 2f, 0f) } });
		Load<Terrain> ("Terrain");
		Frames (1);
		// The camera's x of 800 is past the threshold, so every shifted position loses 800 on x
		// while y and z stay, taking the camera to (0, 5, 0).
		Assert.Equal ("(0.0, 5.0, 0.0)", recenter.transform.position.ToString ());
		Assert.Equal ("(-10.0, 0.0, 100.0)", house.position.ToString ());
		// The door is a child, so it moves only with its parent, from 791 to -9.
		Assert.Equal ("(-9.0, 0.0, 100.0)", door.position.ToString ());
		// The object on layer 14 is not shifted.
		Assert.Equal ("(800.0, 0.0, 0.0)", sky.position.ToString ());
		// Particles are shifted as well, 805 to 5.
		Assert.Equal ("(5.0, 2.0, 0.0)", smoke.particles[0].position.ToString ());

		// Back near the origin, a second frame shifts nothing.
		Frames (1);
		Assert.Equal ("(-10.0, 0.0, 100.0)", house.position.ToString ());
		recenter.transform.position = new Vector3 (0f, 0f, 900f);
		// With time scale at zero, even a camera at z 900 leaves the house where it is.
		Time.timeScale = 0f;
		Frames (1);
		Assert.Equal ("(-10.0, 0.0, 100.0)", house.position.ToString ());
	}
}
