using UnityEngine;

/// <summary>
/// Controller of the gameplay scene: registers itself with GameManager, collects the UI panels,
/// enters GAME_PLAY and starts the hunt, whose objective its TextFlicker shows.
/// </summary>
public class GamePlayController : MonoBehaviour
{
	public TextFlicker objectiveText;
	public GameObject fadePanel;

	void Start ()
	{
		GameManager.Instance.GamePlayControllerGO = gameObject;
		GameManager.Instance.GetAllNguiPanels ();
		GameManager.Instance.ChangeState (GameManager.State.GAME_PLAY);
		DataManager.Instance.GameStart ();
	}

	public void ShowObjective ()
	{
		objectiveText.StartBlinking ("Kill " + DataManager.Instance.NumberOfHunt + " Zombies");
	}

	public void ShowObjectiveComplete ()
	{
		// The objective may still be blinking, and StartBlinking ignores a call while it blinks.
		objectiveText.StopBlinking ();
		objectiveText.StartBlinking ("Objective Complete");
	}

	/// <summary>
	/// Shows the fade panel for one second while a portal moves the player.
	/// </summary>
	public void DoPortalFade ()
	{
		fadePanel.SetActive (true);
		Invoke ("HideFade", 1f);
	}

	void HideFade ()
	{
		fadePanel.SetActive (false);
	}

	/// <summary>
	/// Unlocks the item bought during play.
	/// </summary>
	public void PurchaseSucess ()
	{
		DataManager.Instance.SetCharacter ("Character" + DataManager.Instance.SelectedItem);
	}
}
