/*
 * Parents itself under the menu manager and drives a colour fader through a small state machine.
 * It fades in, waits idle until RequestfadeOut is called, fades out, then destroys its own
 * GameObject. Update advances one state per frame, based on the fader reporting idle.
 */
using UnityEngine;

public class clFadeShadow : MonoBehaviour {

	public clMenuColorFader fader;

	public int currentState;

	private bool fadeOutWasRequested;

	public const int STATE_FADE_IN = 0;
	public const int STATE_IDLE = 1;
	public const int STATE_FADE_OUT = 2;
	public const int STATE_WAIT_DIE = 3;


	// Use this for initialization
	void Start () {
		// Reparenting happens before the fade starts, so the shadow lives in the menu manager's
		// hierarchy.
		gameObject.transform.parent = clMenuManager.GetInstance().gameObject.transform;
		
		currentState = STATE_FADE_IN;

		fader.FadeIn();
	}
	
	// Update is called once per frame
	void Update () {
		switch( currentState)
		{
			case STATE_FADE_IN:
				if(fader.currentState == clMenuColorFader.STATE.STATE_IDLE)
				{
					currentState = STATE_IDLE;
				}
				break;
			
			case STATE_IDLE:
				// The request flag is read only in this state, so a request made during fade-in
				// takes effect once fade-in finishes.
				if(fadeOutWasRequested)
				{
					fader.FadeOut();
					currentState = STATE_FADE_OUT;
				}
				break;
			
			case STATE_FADE_OUT:
				if(fader.currentState == clMenuColorFader.STATE.STATE_IDLE)
				{
					currentState = STATE_WAIT_DIE;

					// STATE_WAIT_DIE does nothing, so the destroy is scheduled only once during
					// the 0.1 second delay.
					Object.DestroyObject(this.gameObject, 0.1f);
				}
				break;

			case STATE_WAIT_DIE:

				break;
		}
	}

	public void RequestfadeOut()
	{
		fadeOutWasRequested = true;
	}

}
