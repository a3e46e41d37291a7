/*
 * Keeps a single DataManager alive across scene loads and exposes PlayerPrefs-backed settings,
 * progress flags and purchase state. GameStart picks a random hunt target for a round. Each
 * CheckForGameOver call counts one hunt, and reaching the target shows completion, then loads the
 * GameOver scene three seconds later. Purchase callbacks go to the gameplay manager or to
 * character selection, depending on the current game state.
 */
using UnityEngine;
using System.Collections;

public class DataManager : MonoBehaviour {

	private static DataManager _instance;
	public static DataManager Instance
	{
		get { return _instance; }
	}
	public GameObject charaterSelection;
	private CharacterSelectionController characterSelectionController;
	public GameObject removeBtn;
	public bool isSpinMenu=false;
	public int totalKill =0;
	public int score = 0;
	
	public bool isPurchaseFromGamePlay = false;
	public bool isFromGameOver = false;

	//Objctive Count
	public int TotalHunt;
	public int NumberOfHunt;


	public string HighScore{
		get{ return PlayerPrefs.GetString("HighScore");}
		set{
			PlayerPrefs.SetString("HighScore", value);
		}
	}
	
	public int IsAdsPurchased {
		get{ return PlayerPrefs.GetInt ("IsAdsPurchased");}
		set{
			PlayerPrefs.SetInt("IsAdsPurchased", value);
		}
	}
	

	public string isHelp{
		get{ return PlayerPrefs.GetString("isHelp");}
		set{
			PlayerPrefs.SetString("isHelp", value);
		}
	}
	
	public int IsSoundOn {
		get{ return PlayerPrefs.GetInt ("SoundOn");}
		set{
			PlayerPrefs.SetInt("SoundOn", value);
		}
	}
	
	public int IsMusicOn {
		get{ return PlayerPrefs.GetInt ("MusicOn");}
		set{
			PlayerPrefs.SetInt("MusicOn", value);
		}
	}

	public float GameMusicValue{
		get{
			// The 0.5 default applies until a value has been saved.
			return PlayerPrefs.GetFloat("GameMusicVaue", 0.5f);
		}
		set{
			PlayerPrefs.SetFloat("GameMusicVaue", value);
		}
	}

	public float GameSoundValue{
		get{
			return PlayerPrefs.GetFloat("GameSoundValue", 0.5f);
		}
		set{
			PlayerPrefs.SetFloat("GameSoundValue", value);
		}
	}

	public string SelectedLevel{
		get{ return PlayerPrefs.GetString("SelectedLevel");}
		set{
			PlayerPrefs.SetString("SelectedLevel", value);
		}
	}
	
	public int SelectedItem {
		get{ return PlayerPrefs.GetInt ("SelectedItem",0);}
		set{
			PlayerPrefs.SetInt("SelectedItem", value);
		}
	}
	
	public int SpinWheelChance {
		// With no stored value, the player starts with one spin.
		get{ return PlayerPrefs.GetInt ("SpinWheelChance",1);}
		set{
			PlayerPrefs.SetInt("SpinWheelChance", value);
		}
	}
	
	public int TotalCoin {
		// A missing key reads as one coin, not zero.
		get{ return PlayerPrefs.GetInt ("TotalCoin",1);}
		set{
			PlayerPrefs.SetInt("TotalCoin", value);
		}
	}
	
	//To Check if Character is Active Or Not
	public bool GetCharacter(string val)
	{
		// Unlock flags are stored as ints, and any nonzero value counts as unlocked. A missing key
		// reads as 0, so it stays locked.
		if(PlayerPrefs.GetInt(val)==0)
			return false;
		else
			return true;
			
		
	}
	
	public void SetCharacter(string val)
	{
		PlayerPrefs.SetInt (val, 1);
	}
	
	//To Check if Level Is Active Or Not
	public bool GetLevel(string val)
	{
		// Levels and characters share one key space, so a level and a character with the same name
		// share a flag.
		if(PlayerPrefs.GetInt(val)==0)			return false;
		else			return true;
			

	}
	public void SetLevel(string val)
	{
		
		PlayerPrefs.SetInt (val, 1);
	}
	
	void Awake ()
	{	
		Init ();
	}
	
	void Start()
	{
		
	}

	void Update ()
	{

	}
	//To Initialize Game Manager Variable
	private void Init ()
	{
		// A later copy destroys its own GameObject, so the first instance stays.
		if (_instance != null && _instance != this)
		{
			Destroy (this.gameObject);
		}
		else
		{
			_instance = this;
			DontDestroyOnLoad (this.gameObject);
		}
	}
	
	public void RemoveAdsButton(){
		removeBtn.SetActive(false);
	}

	public void GameStart()
	{
		TotalHunt = 0;
		// Integer Random.Range excludes its upper bound, so the target is 10 to 19.
		NumberOfHunt = Random.Range (10, 20);

		GameManager.Instance.GamePlayControllerGO.GetComponent<GamePlayController> ().ShowObjective ();
	}

	/// <summary>
	/// Checks for game over.
	/// </summary>
	public void CheckForGameOver()
	{
		TotalHunt = TotalHunt + 1;
		if (TotalHunt >= NumberOfHunt) {
			// Stopping by name first means a further qualifying hunt restarts the wait rather than
			// running two GameOver coroutines. For example, with a target of 12, call twelve
			// starts it and call thirteen restarts the three seconds.
			StopCoroutine ("GameOver");
			StartCoroutine ("GameOver");
		}
	}

	IEnumerator GameOver()
	{
		// Without a GameManager, the scene still loads.
		if (GameManager.Instance != null) {
			GameManager.Instance.GamePlayControllerGO.GetComponent<GamePlayController> ().ShowObjectiveComplete ();
		}
		yield return new WaitForSeconds (3f);
		Application.LoadLevel ("GameOver");
		StopCoroutine (GameOver ());
	}



	/// <summary>
	/// Items the Purchase Methods
	/// </summary>
	public void ItemPurchase(){
			Debug.Log ("ItemPurchase  Mehtod started");
		// Only GAME_PLAY routes to gameplay. Every other state uses charaterSelection, which must
		// then be assigned.
		if (GameManager.Instance.GetCurrentActiveState == GameManager.State.GAME_PLAY) {
			GameManager.Instance.PurchaseSucessFromGamePlay ();
			Debug.Log("Item   ------- > Purach From GamePlay");
		}
		else {	
			characterSelectionController=charaterSelection.GetComponent<CharacterSelectionController>();
			characterSelectionController.PurchaseSucess();
			Debug.Log("Item   ------- > Purach From Character Selection");
			}
	}
	public void RemoveAds(){
		// The saved flag lasts across sessions, while hiding the button affects only the current
		// scene.
		IsAdsPurchased = 1;
		RemoveAdsButton();
		Debug.Log("Ads   ------- > is Remove");
	}	
}
