using UnityEngine;
using System;

/// <summary>
/// Scene-persistent singleton; later copies destroy themselves in Awake.
/// </summary>
public class DialogManager : MonoBehaviour {
	
	public static DialogManager Instance { get; private set; }
	private static bool instanceFound = false;
	CharacterSelectionController characterSelectionController;
	string APP_URL = "https://play.google.com/store/apps/details?id=com.examplestudio.apocalypseshoot";
	string mysteryItemName = "Gun";
	/// <summary>
	/// Gets or sets a value indicating whether this instance is review placed.
	/// </summary>
	/// <value><c>true</c> if this instance is review placed; otherwise, <c>false</c>.</value>
	public int IsReviewPlaced{
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a fresh install all three flags
		// start at 0.
		get{return PlayerPrefs.GetInt("IsReviewPlaced");}
		set{PlayerPrefs.SetInt("IsReviewPlaced",value);}
	}
	/// <summary>
	/// Gets or sets a value indicating whether this instance is review placed.
	/// </summary>
	/// <value><c>true</c> if this instance is review placed; otherwise, <c>false</c>.</value>
	public int ReviewProcessCanceled{
		get{return PlayerPrefs.GetInt("ReviewProcessCanceled");}
		set{PlayerPrefs.SetInt("ReviewProcessCanceled",value);}
	}
	public int IsGameOverReview{
		get{return PlayerPrefs.GetInt("IsGameOverReview");}
		set{PlayerPrefs.SetInt("IsGameOverReview",value);}
	}

	void Awake(){
		if(instanceFound)
		{
			Destroy(gameObject);
			return;
		}
		instanceFound =true;
		DontDestroyOnLoad(this);
		if(Instance == null)
		{
			Instance = this;
		}
	}
	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
	public void DisplayLikeGameDialogs()
	{
		NativeDialogs.Instance.ShowMessageBox(string.Empty," Do you like this game ?",new string[]{"Yes","No"},true,(string button)=>{
			
			// Buttons are matched by their exact label text, so each label here must match its
			// button array; ReviewApp expects "NO".
			if(button.Equals("Yes"))
			{
			    ReviewApp("Please leave a reveiw to unlock the mystery "+mysteryItemName);
			}else
				if(button.Equals("No")){
				NativeDialogs.Instance.ShowPromptMessageBox(string.Empty,"Please send us your suggestion. ",string.Empty,new string[]{"Send"},true,(prompt,btnClose)=>{
					if(btnClose.Equals("Send"))
					{
						NativeDialogs.Instance.ShowMessageBox(string.Empty,"Thanks",new string[]{"Close"},true,(buttondd)=>{
							if(buttondd.Equals("Close"))
							{
								IsReviewPlaced =1;
								ReviewProcessCanceled = 1;
							}
						});
					}
				});
			}
		});
	}
	/// <summary>
	/// Reviews the app.
	/// </summary>
	/// <param name="msg">Message.</param>
	public void ReviewApp(string msg)
	{
		NativeDialogs.Instance.ShowMessageBox("Review",msg ,new string[]{"Yes","NO"},true,(button)=>{
			
			if(button.Equals("Yes"))
			{
				
				// Opening the store is treated as a placed review. The reward is granted only if
				// an object named "Character_Selection_Screen" with that controller is in the
				// loaded scene; otherwise nothing is unlocked.
				Application.OpenURL(APP_URL.Trim());
				IsReviewPlaced =1;
				GameObject gsObject =  GameObject.Find("Character_Selection_Screen");
				if(gsObject!=null)
				{
					characterSelectionController = gsObject.GetComponent<CharacterSelectionController>();
					if(characterSelectionController!=null)
					{
						characterSelectionController.PurchaseSucess();
					}
				}
				
			}else if(button.Equals("NO"))
			{
				NativeDialogs.Instance.ShowMessageBox(string.Empty,"Thanks",new string[]{"Close"},true,(buttondd)=>{
					IsReviewPlaced =1;
				
					ReviewProcessCanceled = 1;

				});
			}
		});
	}
	public void ShowDialogBoxOnGameOver()
	{
		
		if(WebManager.Instance.CurrentGameData.Islive==1 && IsGameOverReview== 0)
		{
			// Set before the dialog opens, so the prompt shows at most once per install even if
			// the player dismisses it; the other two flags restart from 0.
			IsGameOverReview =1;
			IsReviewPlaced=0;
			ReviewProcessCanceled= 0;
			DisplayLikeGameDialogs();
		}
		
	}
}
