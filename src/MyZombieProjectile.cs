/*
 * Moves a projectile straight ahead at BulletSpeed and, on trigger contact, applies damage
 * according to the hit object's layer number. Layer 0 damages the first damageable component found
 * and records a hit on the player, layer 1 damages only breakables and lets the projectile keep
 * flying, and layers 11 and 20 damage the player or a lean collider. Hits on layers 0, 11 and 20
 * destroy the projectile.
 */
using UnityEngine;

public class MyZombieProjectile : MonoBehaviour
{
	public float damage;				
	private FPSPlayer FPSPlayerComponent;
	
	public LayerMask collisionWith;							/**< Collision layer mask*/
	
	public LayerMask mask1;
	public LayerMask mask2;
	
	private Transform myTransform;							/**< cached transform for performance*/
	public float BulletSpeed;

	void Start () 
	{

		// The player is reached through the main camera's CameraControl, so a main camera with
		// that component must exist when the projectile starts.
		FPSPlayerComponent = UnityEngine.Camera.main.transform.GetComponent<CameraControl>().playerObj.transform.GetComponent<FPSPlayer>();
		InitializeProjectile();
		myTransform = transform;		/**< cache transform for performance*/
	}
	public void InitializeProjectile()
	{					
		transform.gameObject.tag = "Untagged";		
	}
	void Update ()
	{
		// Translate works in local space by default, so the projectile flies along its own forward
		// axis; scaling by deltaTime makes BulletSpeed units per second.
		transform.Translate(Vector3.forward * BulletSpeed * Time.deltaTime);
	}
	void OnTriggerEnter(Collider col)
	{
		Debug.Log(col.gameObject.layer);
		switch(col.gameObject.layer)
		{
			case 0:
				// The checks run in order, so only the first matching component is damaged even if
				// the object has several.
				if(col.gameObject.GetComponent<AppleFall>())
				{
					col.gameObject.GetComponent<AppleFall>().ApplyDamage(damage);
					FPSPlayerComponent.UpdateHitTime();
				}
				else if(col.GetComponent<BreakableObject>())
				{
					col.GetComponent<BreakableObject>().ApplyDamage(damage);
					FPSPlayerComponent.UpdateHitTime();
				}
				else if(col.GetComponent<ExplosiveObject>())
				{
					col.GetComponent<ExplosiveObject>().ApplyDamage(damage);
					FPSPlayerComponent.UpdateHitTime();
				}else
					if(col.GetComponent<MineExplosion>())
				{
					col.GetComponent<MineExplosion>().ApplyDamage(damage);
					FPSPlayerComponent.UpdateHitTime();
				}
				
				// Every layer-0 hit destroys the projectile, whether or not anything was damaged.
				Destroy(gameObject);
				break;

			case 1:
				// A layer-1 hit does not destroy the projectile, so it can damage several
				// breakables in its path.
				if(col.GetComponent<BreakableObject>())
				{
					col.GetComponent<BreakableObject>().ApplyDamage(damage);
					FPSPlayerComponent.UpdateHitTime();
				}
				break;

			case 11:
				if(col.gameObject.GetComponent<FPSPlayer>())
				{
					col.gameObject.GetComponent<FPSPlayer>().ApplyDamage(damage,transform,false);
				}
				if(col.gameObject.GetComponent<LeanColliderDamage>())
				{
					col.gameObject.GetComponent<LeanColliderDamage>().ApplyDamage(damage);
				}
				Destroy(gameObject);

				break;
				
			case 20:
				if(col.gameObject.GetComponent<FPSPlayer>())
				{
					
					col.gameObject.GetComponent<FPSPlayer>().ApplyDamage(damage,transform,false);
				}
				if(col.gameObject.GetComponent<LeanColliderDamage>())
				{
					col.gameObject.GetComponent<LeanColliderDamage>().ApplyDamage(damage);
				}
				Destroy(gameObject);
				break;
			default:break;
		}
	}
}
