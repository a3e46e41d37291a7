/*
 * Moves the player between portals and spawns enemies on first entry. Entering a non-exit portal
 * teleports the player to ExitPortalAppear, activates the enemy parent for its number and hides
 * the other, spawns NPCs once for number 1 and once for number 2, and copies its number to the
 * connected exit portal. Entering the exit portal then sends the player to the appear point
 * matching that copied number and hides both enemy parents.
 */
using System;
using UnityEngine;

public class Portal : MonoBehaviour
{
public int EnterPortalNumber;
public Transform ExitPortalAppear;
[Tooltip("For Exit Portal Only.")]
public Transform exitAppearPortal1;
[Tooltip("For Exit Portal Only.")]
public Transform exitAppearPortal2;
[Tooltip("For Exit Portal Only.")]
public Transform exitAppearPortal3;

bool istrigger;
// for entrance house
[Tooltip("Assign Exit House Portal")]
public Portal conectedportal;

public bool isExitPortal;
bool isFirstSpawned;
bool isSecondSpawned;
public Transform[] EnemySpawnPos;

public GameObject NPCAk47;
public GameObject NpcM4;
/// <summary>
/// Flips after each spawn so NPCs alternate between the two prefabs; it is never reset, so the
/// alternation carries over between spawn waves.
/// </summary>
bool Is2nsEnemy;

public WaypointGroup[] waypointGroup1;
public Transform EnemyParent1;
public Transform EnemyParent2;

bool isAlreadySpawned1;
bool isAlreadySpawned2;
private GamePlayController gamePlayController;

[Tooltip("The number of NPCs to spawn if not spawning unlimited NPCs.")]

public int NpcsToSpawn = 5;
private GameObject NPCInstance;


[Tooltip("True if this NPC should hunt the player across the map")]

public bool huntPlayer;

// Use this for initialization
void Start ()
{
	istrigger = false;
	isAlreadySpawned1=false;
	isAlreadySpawned2=false;
	// Takes the first GamePlayController in the scene; it must exist, since every player trigger
	// calls DoPortalFade.
	gamePlayController = (GamePlayController)FindObjectOfType(typeof(GamePlayController));
}

void OnTriggerEnter (Collider other)
{
	if (other.transform.tag.Equals("Player")) 
	{

		istrigger = true;
		gamePlayController.DoPortalFade ();
		if (isExitPortal) 
		{
			StartPortal(other.transform);
			EnemyParent2.gameObject.SetActive(false);
			EnemyParent1.gameObject.SetActive(false);

		} else {
			other.transform.position = ExitPortalAppear.position;
			if (EnterPortalNumber == 1) {
				EnemyParent1.gameObject.SetActive (true);
				EnemyParent2.gameObject.SetActive (false);
			} else {
				EnemyParent2.gameObject.SetActive (true);
				EnemyParent1.gameObject.SetActive (false);
			}

			// The two flags make each portal number spawn its wave only on the first entry; later
			// entries just toggle the enemy parents.
			if (!isAlreadySpawned1 && EnterPortalNumber == 1) {
				isAlreadySpawned1 = true;	
				SpawnEnemy ();
			} else {
				if (!isAlreadySpawned2 && EnterPortalNumber == 2) {
					isAlreadySpawned2 = true;	
					SpawnEnemy ();
				}
			
			}
			if (conectedportal != null) {
					// The exit portal reads this number in StartPortal to choose its appear point.
					conectedportal.EnterPortalNumber = EnterPortalNumber;
			}
		}
	}

	istrigger = false;
}

public void StartPortal (Transform player)
{
	// Any number other than 1, 2 or 3 leaves the player where it is.
	switch (EnterPortalNumber) {

	case 1:
		player.position = exitAppearPortal1.position;
		
		break;
	
	case 2:
		player.position = exitAppearPortal2.position;

		break;

	case 3:
		player.position = exitAppearPortal3.position;

		break;

	}
}

void SpawnEnemy ()
{
	// The integer Range excludes the maximum, so 2 to 5 NPCs spawn.
	// EnemySpawnPos and waypointGroup1 therefore need at least 5 entries.
	NpcsToSpawn = UnityEngine.Random.Range (2, 6);
		for (int i = 0; i < NpcsToSpawn ; i++) 
		{
			// Example with 3 NPCs on a first wave: slots 0 and 2 get NpcM4, and slot 1 gets
			// NPCAk47.
			if(Is2nsEnemy)
			{
				InstantiateEnemy (NPCAk47, i);
			}
			else
			{
				InstantiateEnemy (NpcM4, i);
			}
			Is2nsEnemy = !Is2nsEnemy;
		}
}


void InstantiateEnemy (GameObject NpcPrefab, int pos)
{
	NPCInstance = Instantiate (NpcPrefab, EnemySpawnPos [pos].position, EnemySpawnPos [pos].rotation) as GameObject;
	if (EnterPortalNumber == 1) {
		NPCInstance.transform.parent = EnemyParent1.transform;
	} else {
		NPCInstance.transform.parent = EnemyParent2.transform;		

	}
	
	// The prefab must carry an AI component, and index pos selects both the spawn point and the
	// waypoint group, so slot i gets group i.
	AI ai = NPCInstance.GetComponent<AI> ();
	if (huntPlayer) {
		ai.huntPlayer = true;
	}
	ai.waypointGroup = waypointGroup1 [pos];
	ai.spawned = true;
	ai.walkOnPatrol = false;
	ai.standWatch = false;
	ai.SpawnNPC ();			
}

}
