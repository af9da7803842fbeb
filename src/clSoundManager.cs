/*
 * Plays the clips assigned to pSounds and pMusic, addressed by index. Awake adds one AudioSource
 * per sound clip plus one for music. Each sound id always plays on its own source, so different
 * ids overlap, while the same id restarts. The on/off flags only stop new requests.
 */
using UnityEngine;

/// <summary>
/// Plays the sounds and the music set on the prefab, indexed by the clGameDefs numbers. While
/// sound or music is switched off, nothing of that kind plays.
/// </summary>
public class clSoundManager : MonoBehaviour
{
	public AudioClip[] 				pSounds;
	public AudioClip[] 				pMusic;

	private AudioSource[] 			pSoundSources;
	private AudioSource 			pMusicSource;
	private bool 					pSoundOn = true;
	private bool 					pMusicOn = true;

	//-----------------------------------------------
	// sounds
	//-----------------------------------------------
	public void mPlaySound (int aID)
	{
		mPlay (aID, false, 1f);
	}

	//-----------------------------------------------
	public void mPlaySound (clSoundDefs.eAudioID aID)
	{
		// The enum values are used directly as indices into pSounds and pSoundSources.
		mPlay ((int)aID, false, 1f);
	}

	//-----------------------------------------------
	public void mPlaySound (clSoundDefs.eAudioID aID, bool aLoop, float aPitch)
	{
		mPlay ((int)aID, aLoop, aPitch);
	}

	//-----------------------------------------------
	private void mPlay (int aID, bool aLoop, float aPitch)
	{
		// While sound is off, a request is dropped, not queued. Turning sound off does not stop
		// sources that are already playing.
		if (!pSoundOn) return;

		// An id outside pSounds throws. Replaying an id that is still sounding restarts it from
		// the beginning.
		pSoundSources[aID].clip 		= pSounds[aID];
		pSoundSources[aID].loop 		= aLoop;
		pSoundSources[aID].pitch 		= aPitch;
		pSoundSources[aID].Play ();
	}

	//-----------------------------------------------
	public void mStopSound ()
	{
		foreach (AudioSource lSource in pSoundSources) lSource.Stop ();
	}

	//-----------------------------------------------
	// music
	//-----------------------------------------------
	public void mPlayMusic (int aID, bool aLoop, float aStart)
	{
		if (!pMusicOn) return;

		pMusicSource.clip 				= pMusic[aID];
		pMusicSource.loop 				= aLoop;
		// The start offset is in seconds into the clip.
		pMusicSource.time 				= aStart;
		pMusicSource.Play ();
	}

	//-----------------------------------------------
	public bool mIsMusicPlaying ()
	{
		return pMusicSource.isPlaying;
	}

	//-----------------------------------------------
	public void mStopMusic ()
	{
		pMusicSource.Stop ();
	}

	//-----------------------------------------------
	// general
	//-----------------------------------------------
	public void mPause (bool aPaused)
	{
		// Index -1 is the music source.
		for (int i = -1; i < pSoundSources.Length; i++)
		{
			// Starting the loop at -1 adds the music source to the same pass over the sound
			// sources.
			AudioSource lSource 		= i < 0 ? pMusicSource : pSoundSources[i];
			if (aPaused) lSource.Pause ();
			else lSource.UnPause ();
		}
	}

	//-----------------------------------------------
	public void mReset ()
	{
		mStopSound ();
		mStopMusic ();
	}

	//-----------------------------------------------
	public bool mGetSoundCapabilities ()
	{
		return pSoundOn;
	}

	//-----------------------------------------------
	public void mSetSoundCapabilities (bool aOn)
	{
		pSoundOn 						= aOn;
	}

	//-----------------------------------------------
	public bool mGetMusicCapabilities ()
	{
		return pMusicOn;
	}

	//-----------------------------------------------
	public void mSetMusicCapabilities (bool aOn)
	{
		pMusicOn 						= aOn;
	}

	//-----------------------------------------------
	void Awake ()
	{
		pMusicSource 					= gameObject.AddComponent<AudioSource> ();
		// The sources are sized from pSounds when Awake runs. Every sound id needs a source made
		// here.
		pSoundSources 					= new AudioSource[pSounds.Length];
		for (int i = 0; i < pSounds.Length; i++)
		{
			pSoundSources[i] 			= gameObject.AddComponent<AudioSource> ();
		}
	}
}
