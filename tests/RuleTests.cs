/*
 * Checks, one at a time, the rules behind the jobs by reaching into the game directly. They cover
 * the dispenser's loop, the asset pools, path walkers, hazard against astronaut hits, camera
 * fitting, the profile's score keeping, notification delivery, number formatting, screen fades and
 * the no-ads results. Most tests boot through clTestHost and count frames at 60 a second. Where a
 * rule sits in a private field, reflection reads it.
 */
using System.Reflection;
using UnityEngine;
using Xunit;
using static clTestHost;

/// <summary>
/// The rules, branches and error paths the jobs rest on.
/// </summary>
public class RuleTests
{
	//-----------------------------------------------
	private static int mHazardEntry (clDispenser aDispenser)
	{
		// pHazards is private on clDispenser, so it is read by reflection. The pEntryIdx field of
		// that object is the hazard pattern's current entry.
		object lPath 				= typeof (clDispenser).GetField ("pHazards", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (aDispenser);
		return (int)lPath.GetType ().GetField ("pEntryIdx").GetValue (lPath);
	}

	[Fact]
	public void DispenserLoopsBackToTheFourthEntryAfterAThreeSecondPause ()
	{
		mBoot ();
		mStartRun ();
		GameObject.Find ("Player").GetComponent<CircleCollider2D> ().enabled = false;
		clDispenser lDispenser 		= GameObject.Find ("Dispenser").GetComponent<clDispenser> ();

		int lLast 					= mHazardEntry (lDispenser);
		int lFrames 				= 0;
		// Runs until the entry index drops, which marks the loop back, with a cap of 12000 frames,
		// that is 200 seconds.
		while (mHazardEntry (lDispenser) >= lLast && lFrames++ < 12000)
		{
			lLast 					= mHazardEntry (lDispenser);
			EngineHost.RunFrame ();
		}
		Assert.True (lLast > 30, "the pattern ran to its end: " + lLast);
		Assert.Equal (3, mHazardEntry (lDispenser));

		// The looped entry waits its own delay (2 to 4 s in the patterns) plus three seconds.
		lFrames 					= 0;
		while (mHazardEntry (lDispenser) == 3 && lFrames < 1000) { EngineHost.RunFrame (); lFrames++; }
		// An entry delay of 2 to 4 s plus the 3 s pause gives 5 to 7 s, or 300 to 420 frames,
		// widened by two frames each way.
		Assert.InRange (lFrames, 5 * 60 - 2, 7 * 60 + 2);
	}

	//-----------------------------------------------
	[Fact]
	public void AssetPoolReusesAnInactiveCopyByNameAndSkipsAnUnknownType ()
	{
		mBoot ();
		clAssetManager lAssets 		= clGameRefs.pAssetManager;
		Transform lHazards 			= clGameRefs.pPlayfield.transform.Find ("Hazards");

		// Each copy taken is placed with mSetAssetProperties, which takes it out of the pool. The
		// four takes reuse the four pooled Hazard_C copies, so the count stays 20.
		for (int i = 0; i < 4; i++)
		{
			lAssets.mCreateAsset (4, clHazardDefs.cHAZARD_C);
			Assert.Equal ("Hazard_C", lAssets.mGetAssetGameObject ().name);
			Assert.False (lAssets.mGetAssetGameObject ().activeSelf);
			lAssets.mSetAssetProperties (4, clHazardDefs.cHAZARD_C, new Vector3 (i, 0f, 0f));
		}
		Assert.Equal (20, mCount (lHazards));

		// All four copies are out: a fifth is made.
		lAssets.mCreateAsset (4, clHazardDefs.cHAZARD_C);
		Assert.Equal (21, mCount (lHazards));
		Assert.Equal ("Hazard_C", lAssets.mGetAssetGameObject ().name);

		// Type 99 has no pool: nothing is returned and Null List is logged.
		lAssets.mCreateAsset (99, 0);
		Assert.Null (lAssets.mGetAssetGameObject ());
		Assert.Contains ("Null List", pLog.ToString ());
	}

	//-----------------------------------------------
	[Fact]
	public void WalkerGoesInactiveAtTheEndOfAOncePathAndTurnsBackOnAPingPongPath ()
	{
		mBoot ();
		clAssetManager lAssets 		= clGameRefs.pAssetManager;
		lAssets.mCreateAsset (4, 0);
		lAssets.mSetAssetProperties (4, 0, Vector3.zero);
		// Both walkers follow path 0, from (12, -3) to (-12, -3), in 1 second. The Once walker
		// goes inactive between frames 55 and 65. The PingPong walker by then is coming back, so
		// its x rises.
		lAssets.mSetAssetDefaults (4, 0, new clMonoBase.stPathSetup (0, SplineWalkerMode.Once, 1f, true, false));
		GameObject lOnce 			= lAssets.mGetAssetGameObject ();

		lAssets.mCreateAsset (4, 1);
		lAssets.mSetAssetProperties (4, 1, Vector3.zero);
		lAssets.mSetAssetDefaults (4, 1, new clMonoBase.stPathSetup (0, SplineWalkerMode.PingPong, 1f, true, false));
		GameObject lPingPong 		= lAssets.mGetAssetGameObject ();

		EngineHost.RunFrames (55);
		Assert.True (lOnce.activeSelf);
		EngineHost.RunFrames (10);
		Assert.False (lOnce.activeSelf);
		Assert.True (lPingPong.activeSelf);
		float lX 					= lPingPong.transform.position.x;
		EngineHost.RunFrames (10);
		Assert.True (lPingPong.transform.position.x > lX);
	}

	//-----------------------------------------------
	[Fact]
	public void HazardSmashesAnAstronautInsideTheViewOnly ()
	{
		mBoot ();
		mStartRun ();
		clAssetManager lAssets 		= clGameRefs.pAssetManager;
		GameObject[] lItems 		= new GameObject[2];
		float[] lX 					= { 0f, 8f };
		for (int i = 0; i < 2; i++)
		{
			lAssets.mCreateAsset (2, 0);
			// Each hazard sits 0.3 above its astronaut, inside the two 0.5 radii, so both pairs
			// overlap. Only the pair at x 0 is expected to smash; the astronaut at x 8 survives.
			lAssets.mSetAssetProperties (2, 0, new Vector3 (lX[i], 1f, 0f));
			lItems[i] 				= lAssets.mGetAssetGameObject ();
			lAssets.mCreateAsset (4, i);
			lAssets.mSetAssetProperties (4, i, new Vector3 (lX[i], 1.3f, 0f));
		}
		EngineHost.RunFrame ();

		Assert.False (lItems[0].activeSelf);
		Assert.True (lItems[1].activeSelf);
		Assert.Contains ("[sound] play 12_AstromanCrash", pLog.ToString ());
		Assert.NotNull (clGameRefs.pPlayfield.transform.Find ("Particles").Find ("Item_A_Explode"));
	}

	//-----------------------------------------------
	[Theory]
	[InlineData (720, 1280, 8f, 2.5f)]
	[InlineData (600, 960, 7.2f, 2.5f)]
	[InlineData (768, 1024, 6.4f, 3.45f)]
	[InlineData (480, 1000, 8.5f, 2.08f)]
	public void CameraSizeAndHudScorePositionFollowTheAspect (int aWidth, int aHeight, float aSize, float aScoreX)
	{
		// 480x1000 keeps the scene's default size of 8.5. Each other row pairs an aspect with its
		// expected size and HUD score x.
		mBoot (aWidth: aWidth, aHeight: aHeight);
		Assert.Equal (aSize, Camera.main.orthographicSize);
		mStartRun ();
		Assert.Equal (aScoreX, clGameRefs.pHUD.pScript.pScore.pTransform.position.x, 3);
	}

	//-----------------------------------------------
	[Fact]
	public void SetScoreKeepsTheBestAndTellsANewBest ()
	{
		mBoot (aProfile: "ScoreBest=5");
		clProfileManager lProfile 	= clGameRefs.pProfileManager;
		int lPrevious = 0, lCurrent = 0, lBest = 0;
		bool lNewBest 				= true;

		// With a best of 5, a score of 3 reports previous 5, current 3, best 5 and no new best. A
		// score of 9 raises the best to 9 and reports a new best, with previous still 5.
		lProfile.mSetScore (3);
		lProfile.mGetScore (ref lPrevious, ref lCurrent, ref lBest, ref lNewBest);
		Assert.Equal ((5, 3, 5, false), (lPrevious, lCurrent, lBest, lNewBest));

		lProfile.mSetScore (9);
		lProfile.mGetScore (ref lPrevious, ref lCurrent, ref lBest, ref lNewBest);
		Assert.Equal ((5, 9, 9, true), (lPrevious, lCurrent, lBest, lNewBest));
	}

	//-----------------------------------------------
	public class clProbe : MonoBehaviour
	{
		/// <summary>
		/// Counts calls of the plain handler. pLast keeps the notification last passed to the
		/// handler that takes one.
		/// </summary>
		public int 					pPlain;
		public clNotification 		pLast;

		public void NTF_PLAIN () { pPlain++; }
		public void NTF_WITH (clNotification aNotification) { pLast = aNotification; }
	}

	[Fact]
	public void NotificationsReachPlainAndParameterHandlersOnceUntilRemoved ()
	{
		mBoot ();
		GameObject lObject 			= new GameObject ("probe");
		clProbe lProbe 				= lObject.AddComponent<clProbe> ();
		clNotificationCenter.AddObserver (lProbe, "NTF_PLAIN");
		// Adding the same observer a second time must still deliver only once.
		clNotificationCenter.AddObserver (lProbe, "NTF_PLAIN");
		clNotificationCenter.AddObserver (lProbe, "NTF_WITH");

		clNotificationCenter.PostNotification (clGameRefs.pGameManager, "NTF_PLAIN");
		clNotificationCenter.PostNotification (clGameRefs.pGameManager, "NTF_WITH");
		Assert.Equal (1, lProbe.pPlain);
		Assert.Equal ("NTF_WITH", lProbe.pLast.pName);
		Assert.Same (clGameRefs.pGameManager, lProbe.pLast.pSender);

		clNotificationCenter.RemoveObserver (lProbe, "NTF_PLAIN");
		clNotificationCenter.PostNotification (null, "NTF_PLAIN");
		Assert.Equal (1, lProbe.pPlain);

		// A destroyed observer gets nothing once a frame has carried out the destroy.
		Object.Destroy (lObject);
		EngineHost.RunFrame ();
		lProbe.pLast 				= null;
		clNotificationCenter.PostNotification (null, "NTF_WITH");
		Assert.Null (lProbe.pLast);
	}

	//-----------------------------------------------
	[Fact]
	public void FormatValueGroupsThousandsWithCommas ()
	{
		Assert.Equal ("0", clAuxFunctions.mFormatValue (0));
		Assert.Equal ("999", clAuxFunctions.mFormatValue (999));
		Assert.Equal ("12,345", clAuxFunctions.mFormatValue (12345));
		Assert.Equal ("1,234,567", clAuxFunctions.mFormatValue (1234567));
	}

	//-----------------------------------------------
	[Fact]
	public void FadeEndsOnceAndKeepsOrRemovesTheOverlay ()
	{
		mBoot ();
		int lCalls 					= 1;
		while (lCalls < 100 && clScreenFader.mFade (-10, Color.black, 0f, 1f, 0.5f, false)) lCalls++;
		Assert.InRange (lCalls, 30, 31);
		EngineHost.RunFrame ();
		GameObject lOverlay 		= GameObject.Find ("ScreenFader");
		Assert.Equal (1f, lOverlay.GetComponent<SpriteRenderer> ().color.a);

		// The next fade starts afresh on the same overlay, which goes when it ends.
		Assert.True (clScreenFader.mFade (-10, Color.black, 1f, 0f, 0.5f, true));
		Assert.True (lOverlay.GetComponent<SpriteRenderer> ().color.a > 0.9f);
		for (int i = 0; i < 100 && clScreenFader.mFade (-10, Color.black, 1f, 0f, 0.5f, true); i++) { }
		// A frame runs after the loop so that the overlay's removal takes effect before Find.
		EngineHost.RunFrame ();
		Assert.True (GameObject.Find ("ScreenFader") == null);
	}

	//-----------------------------------------------
	[Fact]
	public void WithNoAdsTheResultsOpenWithoutAnInterstitial ()
	{
		mBoot (aSeed: 2, aProfile: "Tutorial=0\nNoAds=1");
		mStartRun ();
		mRunUntilCrash ();

		// With NoAds=1 in the profile, the results open and no interstitial line is logged at all.
		Assert.Equal (2, mMenu ());
		Assert.DoesNotContain ("[ads] interstitial", pLog.ToString ());
	}
}
