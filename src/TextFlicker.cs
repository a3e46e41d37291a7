/*
 * Fades the parent Text's alpha in and out a set number of times, then hides it. blinkProgress
 * moves by blinkStep each frame, and the step flips sign whenever it leaves 0..1; each flip counts
 * one blink.
 */
using UnityEngine;
using UnityEngine.UI;

public class TextFlicker : MonoBehaviour {
	public float blinkDurationSecs =1f;
	public float blinkStep =0.01f;	
	
	private float blinkProgress =0f;
	public int blinking =0;
	public int numberOfBlink = 3;
	private Text blinkingText;

	public bool isBlink=false;

	void Start ()
	{
		blinkingText =  GetComponentInParent<Text>();
		
	}

	void Update () 
	{
		if(isBlink)
		{		
			// With step 0.01, about 101 frames lift progress from 0 past 1 and it then falls back;
			// with numberOfBlink 3, the third flip stops blinking.
			if (blinkProgress > 1f || blinkProgress < 0f)
			{
				blinkStep *= -1;
				blinking++; 

				if (blinking >= numberOfBlink) 
				{
					isBlink =false;
					// Steps back inside 0..1 for the next blink, and leaves the text hidden.
					blinkProgress += blinkStep;
					StopBlinking();
					return;
				}
			}
		
			blinkProgress += blinkStep;
			var newAlpha =  Mathf.Lerp(0f, 1f, blinkProgress);

			blinkingText.color = new Color( blinkingText.color.r, blinkingText.color.g, blinkingText.color.b, newAlpha);		
		}
	}

	public void StartBlinking(string infoText)
	{ 
		if(!isBlink)
		{
			blinkingText.text=infoText;
			// Only the blink count is reset; blinkProgress and the sign of blinkStep carry over
			// from the last run.
			blinking =0;
			isBlink=true;
		}		
	}

	public void StopBlinking()
	{ 
		isBlink=false;
		blinkingText.color = new Color( blinkingText.color.r, blinkingText.color.g, blinkingText.color.b, 0);
	}
}
