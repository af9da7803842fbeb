/*
 * Moves a menu piece to its showing or hidden local position. A spring request stores the target
 * and the delay. Update waits out the delay, then eases toward the target each frame and snaps to
 * it when close enough. IsIdle reports when the piece has stopped.
 */
using UnityEngine;

/// <summary>
/// Springs a menu piece between its hidden and showing local positions, after a delay.
/// </summary>
public class clMenuPositionComponent : MonoBehaviour 
{
	public Vector3 						hiddenPosition;
	public Vector3 						showingPosition;
	public float 						springSpeed = 10f;

	private Vector3 					targetPosition;
	private float 						delay;
	private bool 						moving;

	public void SpringToShowingPosition (float aDelay)
	{
		StartSpring (showingPosition, aDelay);
	}

	public void SpringToHiddenPosition (float aDelay)
	{
		StartSpring (hiddenPosition, aDelay);
	}

	public bool IsIdle ()
	{
		return !moving;
	}

	private void StartSpring (Vector3 aTarget, float aDelay)
	{
		targetPosition 					= aTarget;
		// A new request replaces the target and restarts the delay, even while an earlier move is
		// still running.
		delay 							= aDelay;
		moving 							= true;
	}

	void Update ()
	{
		if (!moving) return;

		if (delay > 0f)
		{
			delay 						-= Time.deltaTime;
			return;
		}

		// This eases the piece in rather than moving it at a constant speed. At springSpeed 10 and
		// 60 frames a second, each frame covers about a sixth of the remaining distance, until the
		// last 0.01 is snapped.
		transform.localPosition 		= Vector3.Lerp (transform.localPosition, targetPosition, springSpeed * Time.deltaTime);
		if (Vector3.Distance (transform.localPosition, targetPosition) < 0.01f)
		{
			transform.localPosition 	= targetPosition;
			moving 						= false;
		}
	}
}
