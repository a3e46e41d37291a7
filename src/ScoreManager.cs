/*
 * Sets up a shared score display: the first instance becomes ScoreManager.instance and later ones
 * destroy their object. Start resets SumScore, loads the stored best under sumHS, adds the
 * configured starting score and kills, then writes the score, kill and best texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour 
{
	public int initialScore=0;
	public int initialKill=0;
	public Text field;
	public Text totalKill;
	public Text highScoreField;

	public static ScoreManager instance=null;

	public bool storeHighScore	= true;
	public bool allowNegative	= true;

	void Awake (){
		if(instance==null){
			instance= this;
		}else{
			Destroy(gameObject);
		}
	}

	void Start () 
	{
		SumScore.Reset();

		if(storeHighScore){
			//Load  
			if(PlayerPrefs.HasKey("sumHS")){
				SumScore.HighScore= PlayerPrefs.GetInt("sumHS");
				UpdatedHS();
			}else{
				SumScore.HighScore=0;
			}
		}
		// Added once the best is loaded, so the initial score can't overwrite it.
		if(initialScore!=0){
			SumScore.Add(initialScore);
		}
		if(initialKill!=0){
			SumScore.totalKill += initialKill;
		}

		Updated();
	}

	public	void Updated (){
		// Only field is null-checked, so totalKill must be assigned whenever field is.
		if(field!=null){
			field.text ="Score:"+SumScore.Score.ToString("0");
			totalKill.text ="Total Kill:"+SumScore.totalKill.ToString("0");
		}
	}
	
	public	void UpdatedHS (){
		if(storeHighScore && highScoreField!=null){
			highScoreField.text =SumScore.HighScore.ToString("0");
		}
	}
}
