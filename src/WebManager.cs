using UnityEngine;

/// <summary>
/// Scene-persistent singleton holding the game's server flags. The code names no server, so the
/// flags are set on the object in the scene.
/// </summary>
public class WebManager : MonoBehaviour
{
	private static WebManager _instance;
	public static WebManager Instance
	{
		get { return _instance; }
	}
	public GameData CurrentGameData = new GameData ();

	void Awake ()
	{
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
}

/// <summary>
/// The server flags: 1 turns a feature on.
/// </summary>
[System.Serializable]
public class GameData
{
	public int Chartboost;
	public int Leadbolt;
	public int AdmobFullScreen;
	public int AdmobBanner;
	public int Islive;
}
