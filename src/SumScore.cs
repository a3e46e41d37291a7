using UnityEngine;

/// <summary>
/// The score and kills of the running game, shown by ScoreManager.instance, whose allowNegative and
/// storeHighScore it follows.
/// </summary>
public static class SumScore
{
	public static int Score;
	public static int HighScore;
	public static int totalKill;

	public static void Reset ()
	{
		Score = 0;
		totalKill = 0;
	}

	public static void Add (int points)
	{
		Score += points;
		if (!ScoreManager.instance.allowNegative && Score < 0)
		{
			Score = 0;
		}
		// A new best is saved under the key ScoreManager loads.
		if (ScoreManager.instance.storeHighScore && Score > HighScore)
		{
			HighScore = Score;
			PlayerPrefs.SetInt ("sumHS", HighScore);
			ScoreManager.instance.UpdatedHS ();
		}
		ScoreManager.instance.Updated ();
	}
}
