// Stand-in for the first-person shooter kit the scenes are built on (can't be had here): the player,
// camera, NPC and damageable objects with only the members the game's scripts use.
using UnityEngine;

public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100f;
	public float lastHitTime;

	public void ApplyDamage (float damage, Transform attacker, bool isMeleeDamage)
	{
		hitPoints -= damage;
	}

	public void UpdateHitTime ()
	{
		lastHitTime = Time.time;
	}
}

public class CameraControl : MonoBehaviour
{
	public GameObject playerObj;
}

/// <summary>What the projectile can damage: hitPoints lowered by ApplyDamage.</summary>
public class Damageable : MonoBehaviour
{
	public float hitPoints = 100f;

	public void ApplyDamage (float damage)
	{
		hitPoints -= damage;
	}
}

public class AppleFall : Damageable { }
public class BreakableObject : Damageable { }
public class ExplosiveObject : Damageable { }
public class MineExplosion : Damageable { }
public class LeanColliderDamage : Damageable { }

public class WaypointGroup : MonoBehaviour
{
}

public class AI : MonoBehaviour
{
	public bool huntPlayer;
	public WaypointGroup waypointGroup;
	public bool spawned;
	public bool walkOnPatrol = true;
	public bool standWatch;

	public void SpawnNPC ()
	{
		Debug.Log (gameObject.name + " starts at " + transform.position + (huntPlayer ? ", hunting the player" : ""));
	}
}
