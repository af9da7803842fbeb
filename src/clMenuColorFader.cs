/*
 * Fades the alpha of the SpriteRenderer and TextMesh on this object. FadeIn and FadeOut only set
 * the state. Each Update then moves one alpha value by deltaTime/fadeTime, writes it to whichever
 * of the two components exist, and returns to idle once alpha reaches 0 or 1.
 */
using UnityEngine;

/// <summary>
/// Fades the alpha of its object's sprite or text between 0 and 1, then goes back to idle.
/// </summary>
public class clMenuColorFader : MonoBehaviour 
{
	public enum STATE
	{
		STATE_IDLE,
		STATE_FADE_IN,
		STATE_FADE_OUT
	}

	public STATE 						currentState = STATE.STATE_IDLE;
	public float 						fadeTime = 0.3f;

	/// <summary>
	/// Starts at 0 and is never read back from the components, so a fade begins where the last one
	/// ended, not at the current colour.
	/// </summary>
	private float 						alpha;

	public void FadeIn ()
	{
		currentState 					= STATE.STATE_FADE_IN;
	}

	public void FadeOut ()
	{
		currentState 					= STATE.STATE_FADE_OUT;
	}

	void Update ()
	{
		if (currentState == STATE.STATE_IDLE) return;

		// With fadeTime 0.3 at 60 frames a second, each frame moves alpha by about 0.056, so a
		// full fade takes about 18 frames.
		alpha 							+= (currentState == STATE.STATE_FADE_IN ? 1f : -1f) * Time.deltaTime / fadeTime;
		if (alpha >= 1f || alpha <= 0f)
		{
			alpha 						= Mathf.Clamp01 (alpha);
			currentState 				= STATE.STATE_IDLE;
		}

		SpriteRenderer lSprite 			= GetComponent<SpriteRenderer> ();
		if (lSprite != null)
		{
			Color lColor 				= lSprite.color;
			lColor.a 					= alpha;
			lSprite.color 				= lColor;
		}

		TextMesh lText 					= GetComponent<TextMesh> ();
		if (lText != null)
		{
			Color lColor 				= lText.color;
			lColor.a 					= alpha;
			lText.color 				= lColor;
		}
	}
}
