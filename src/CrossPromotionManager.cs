/*
 * Keeps a single manager object alive across level loads and, when it wakes, reads the landscape
 * promotion image from crossPromotionInfo's path into FullScreenLandscapeTexture for other
 * scripts. A second copy destroys its own object in Awake before loading anything.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// Scene-persistent singleton that loads the cross-promotion image named on its object.
/// </summary>
public class CrossPromotionManager : MonoBehaviour
{
	private static CrossPromotionManager _instance;
	public static CrossPromotionManager Instance
	{
		get { return _instance; }
	}
	public CrossPromotionInfo crossPromotionInfo = new CrossPromotionInfo ();
	public Texture2D FullScreenLandscapeTexture;

	void Awake ()
	{
		if (_instance != null && _instance != this)
		{
			Destroy (this.gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad (this.gameObject);
		if (!string.IsNullOrEmpty (crossPromotionInfo.LandscapeImagePath))
		{
			FullScreenLandscapeTexture = new Texture2D (2, 2);
			FullScreenLandscapeTexture.LoadImage (File.ReadAllBytes (crossPromotionInfo.LandscapeImagePath));
		}
	}
}

[System.Serializable]
public class CrossPromotionInfo
{
	public string LandscapeImagePath;
}
