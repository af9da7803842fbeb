/*
 * Schedules two independent streams of spawned assets, one read from the hazard tables and one
 * from the item tables, each timed by per-entry delays. mEnabled picks one pattern index for both
 * streams and switches the component into its Release state. From then on Update calls mProcess
 * each frame while the game runs unpaused. mProcess advances each stream's timer in its stPath
 * record and, when the current entry's delay is reached, creates and configures one asset through
 * mCreateAsset. After its last entry a stream loops back to its fourth entry with an added pause,
 * so spawning continues indefinitely.
 */
using System;
using UnityEngine;


public class clDispenser : MonoBehaviour
{
    /// <summary>
    /// Update only acts in the Release state; Null is the field's default value, so nothing runs
    /// until mEnabled sets Release.
    /// </summary>
    private enum enPrgCtrl
    {
        Null,
        Release

    }

    private enPrgCtrl   pPrgCtrl;

    /// <summary>
    /// Master switch checked by Update; it is false until mEnabled runs, so a freshly created
    /// dispenser spawns nothing.
    /// </summary>
    private bool        pEnabled;

    /// <summary>
    /// Playback cursor for one stream: pTime is the seconds accumulated toward the current entry's
    /// delay, pPatternIdx picks the table and pEntryIdx the entry within it. Because this is a
    /// struct held in a field, it is updated in place through the field; copying it into a local
    /// and changing the copy would leave the stream unchanged.
    /// </summary>
    private struct stPath
    {
        public bool pEnabled;
        public float pTime;
        public int pPatternIdx;
        public int pEntryIdx;
    }

    /// <summary>
    /// Items and hazards have separate cursors, so each advances at its own pace even though both
    /// share one pattern index.
    /// </summary>
    private stPath  pItems;
    private stPath  pHazards;


    /// <summary>
    /// Wraps one entry table so the item and hazard tables can each be held as an array of patterns
    /// indexed by pPatternIdx.
    /// </summary>
    private struct stPattern
    {
        public stEntry[] pPattern;
        /// <summary>
        /// Arrays are reference types, so the stored field points at the same static table that was
        /// passed in; all instances share those tables.
        /// </summary>
        public stPattern (ref stEntry[] aPattern)
        {
            pPattern = aPattern;
        }
    }

    /// <summary>
    /// One scheduled spawn. pType and pPathID become the asset type and path id, pMode and
    /// pDuration go into the path setup, and pRelease is the number of seconds the stream's timer
    /// must reach, counted from the previous spawn, before this entry fires.
    /// </summary>
    private struct stEntry
    {
        public int pType;
        public int pPathID;
        public SplineWalkerMode pMode;
        public float pDuration;
        public float pRelease;
        public stEntry (int aType, int aPathID, SplineWalkerMode aMode, float aDuration, float aRelease)
        {
            pType       = aType;
            pPathID     = aPathID;
            pMode       = aMode;
            pDuration   = aDuration;
            pRelease    = aRelease;
        }
    }

    /// <summary>
    /// Per-instance arrays built from the static tables; static fields are initialised before any
    /// instance field, so the referenced tables already exist here. mEnabled draws one index for
    /// both arrays, which relies on cPATTERN_ITEM and cPATTERN_HAZARD having the same length, three
    /// each.
    /// </summary>
    private stPattern[] cPATTERN_ITEM   = new stPattern[]{new stPattern (ref cPATTERN_ITEM_A), new stPattern (ref cPATTERN_ITEM_B), new stPattern (ref cPATTERN_ITEM_C)};
    private stPattern[] cPATTERN_HAZARD = new stPattern[]{new stPattern (ref cPATTERN_HAZARD_A), new stPattern (ref cPATTERN_HAZARD_B), new stPattern (ref cPATTERN_HAZARD_C)};


    /// <summary>
    /// Item table: every entry uses type 2. Entries 0 to 2 play only on the first pass because
    /// mProcess loops back to index 3. Like tables B and C, it starts with a delay of 8, so the
    /// first item appears after 8 seconds of running, unpaused time.
    /// </summary>
    private static stEntry[] cPATTERN_ITEM_A =
    {
        new stEntry (2, 8, SplineWalkerMode.Once, 5, 8),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 3.5f),
        new stEntry (2, 3, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 28, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 0, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 21, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 5),
        new stEntry (2, 12, SplineWalkerMode.Once, 10, 2),
        new stEntry (2, 14, SplineWalkerMode.Once, 5, 8),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 25, SplineWalkerMode.Once, 5, 5),
        new stEntry (2, 26, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 18, SplineWalkerMode.Once, 7, 2),
        new stEntry (2, 35, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 9, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 3, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 12, SplineWalkerMode.Once, 8, 3),
        new stEntry (2, 11, SplineWalkerMode.Once, 7, 2),
        new stEntry (2, 10, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 8, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 34, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 25, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 34, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 5, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 7, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 10, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 31, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 29, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 17, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 18, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 5, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 0, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 1, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 33, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 20, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 14, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 16, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 18, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 25, SplineWalkerMode.Once, 5, 3)
    };

    /// <summary>
    /// Same entry format as table A but with a different sequence. Here the restart entry, index 3,
    /// waits 3 seconds, so after the last entry the next item comes about 6 seconds later.
    /// </summary>
    private static stEntry[] cPATTERN_ITEM_B =
    {
        new stEntry (2, 8, SplineWalkerMode.Once, 5, 8),
        new stEntry (2, 0, SplineWalkerMode.Once, 5, 3.5f),
        new stEntry (2, 29, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 17, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 18, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 5, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 0, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 1, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 33, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 20, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 14, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 16, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 35, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 9, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 3, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 12, SplineWalkerMode.Once, 8, 3),
        new stEntry (2, 11, SplineWalkerMode.Once, 7, 2),
        new stEntry (2, 10, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 8, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 34, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 25, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 34, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 5, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 7, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 10, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 31, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 28, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 0, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 21, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 5),
        new stEntry (2, 12, SplineWalkerMode.Once, 10, 2),
        new stEntry (2, 14, SplineWalkerMode.Once, 5, 8),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 25, SplineWalkerMode.Once, 5, 5),
        new stEntry (2, 26, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 18, SplineWalkerMode.Once, 7, 2),
        new stEntry (2, 21, SplineWalkerMode.Once, 5, 3)
    };

    /// <summary>
    /// The restart entry, index 3, has a delay of 3. After the last entry the timer is set to -3
    /// and must climb to 3, which gives a gap of about 6 seconds.
    /// </summary>
    private static stEntry[] cPATTERN_ITEM_C =
    {
        new stEntry (2, 8, SplineWalkerMode.Once, 5, 8),
        new stEntry (2, 4, SplineWalkerMode.Once, 5, 3.5f),
        new stEntry (2, 11, SplineWalkerMode.Once, 7, 3),
        new stEntry (2, 35, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 9, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 3, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 12, SplineWalkerMode.Once, 8, 3),
        new stEntry (2, 11, SplineWalkerMode.Once, 7, 2),
        new stEntry (2, 10, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 8, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 34, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 25, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 34, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 5, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 7, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 10, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 31, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 29, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 17, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 18, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 5, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 0, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 1, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 33, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 20, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 14, SplineWalkerMode.Once, 5, 4),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 16, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 8, SplineWalkerMode.Once, 5, 5),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 3.5f),
        new stEntry (2, 3, SplineWalkerMode.Once, 5, 1),
        new stEntry (2, 28, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 0, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 21, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 13, SplineWalkerMode.Once, 5, 5),
        new stEntry (2, 12, SplineWalkerMode.Once, 10, 2),
        new stEntry (2, 14, SplineWalkerMode.Once, 5, 8),
        new stEntry (2, 15, SplineWalkerMode.Once, 5, 2),
        new stEntry (2, 25, SplineWalkerMode.Once, 5, 5),
        new stEntry (2, 26, SplineWalkerMode.Once, 5, 3),
        new stEntry (2, 18, SplineWalkerMode.Once, 7, 1)
    };

    /// <summary>
    /// Hazard table: every entry uses type 4. An entry with a delay of 0 fires on the frame after
    /// the previous one, because mProcess handles at most one entry per stream per frame.
    /// </summary>
    private static stEntry[] cPATTERN_HAZARD_A =
    {
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 5),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 10, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 0),
        new stEntry (4, 30, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 10, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 0),
        new stEntry (4, 33, SplineWalkerMode.Once, 5, 5),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 13, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 26, SplineWalkerMode.Once, 5, 5),
        new stEntry (4, 18, SplineWalkerMode.Once, 6, 4),
        new stEntry (4, 28, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 21, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 23, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 6, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 34, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 16, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 5, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 23, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 5, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 21, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 28, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 34, SplineWalkerMode.Once, 5, 3)
    };

    /// <summary>
    /// The restart entry, index 3, has a delay of 3, so after the last entry the next hazard comes
    /// about 6 seconds later.
    /// </summary>
    private static stEntry[] cPATTERN_HAZARD_B =
    {
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 10, SplineWalkerMode.Once, 5, 5),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 2.7f),
        new stEntry (4, 5, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 23, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 5, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 21, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 28, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 34, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 23, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 6, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 34, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 16, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 10, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 0),
        new stEntry (4, 30, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 10, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 0),
        new stEntry (4, 33, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 13, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 26, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 18, SplineWalkerMode.Once, 6, 4),
        new stEntry (4, 28, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 21, SplineWalkerMode.Once, 5, 3)
    };

    /// <summary>
    /// The restart entry, index 3, waits 4 seconds, so the gap after the last entry is about 7
    /// seconds.
    /// </summary>
    private static stEntry[] cPATTERN_HAZARD_C =
    {
        new stEntry (4, 30, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 5),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 19, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 23, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 6, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 34, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 16, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 5, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 23, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 0, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 2, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 5, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 21, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 28, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 34, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 10, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 24, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 30, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 10, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 25, SplineWalkerMode.Once, 5, 3),
        new stEntry (4, 31, SplineWalkerMode.Once, 5, 0),
        new stEntry (4, 33, SplineWalkerMode.Once, 5, 5),
        new stEntry (4, 22, SplineWalkerMode.Once, 5, 2),
        new stEntry (4, 13, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 26, SplineWalkerMode.Once, 5, 5),
        new stEntry (4, 18, SplineWalkerMode.Once, 6, 4),
        new stEntry (4, 28, SplineWalkerMode.Once, 5, 4),
        new stEntry (4, 21, SplineWalkerMode.Once, 5, 3)
    };


    /// <summary>
    /// Creates one asset, then sets its position and its path defaults, with all three calls keyed
    /// by the same type and id. Every caller in this class passes Vector3.zero as the position.
    /// </summary>
    void mCreateAsset (int aType, int aID, Vector3 aPosition, clMonoBase.stPathSetup aPathSetup)
    {
        clGameRefs.pAssetManager.mCreateAsset (aType, aID);
        clGameRefs.pAssetManager.mSetAssetProperties (aType, aID, aPosition);
        clGameRefs.pAssetManager.mSetAssetDefaults (aType, aID, aPathSetup);
    }


    /// <summary>
    /// Handles the hazard stream before the item stream, and each stream fires at most one entry
    /// per call. The timer keeps any overshoot. For example, with a delay of 3 and a timer that
    /// reaches 3.1, the remaining 0.1 counts toward the next entry instead of being lost.
    /// </summary>
    void mProcess ()
    {
        if (pHazards.pEnabled)
        {
            pHazards.pTime += Time.deltaTime;
            // Compares the accumulated time with the current entry's delay; pEntryIdx must be a
            // valid index here, and the wrap below keeps it so.
            if (pHazards.pTime >= cPATTERN_HAZARD[pHazards.pPatternIdx].pPattern[pHazards.pEntryIdx].pRelease)
            {
                // Subtracting instead of zeroing carries the overshoot forward, so spawn timing
                // does not drift with frame length.
                pHazards.pTime -= cPATTERN_HAZARD[pHazards.pPatternIdx].pPattern[pHazards.pEntryIdx].pRelease;
                stEntry     entry   = cPATTERN_HAZARD[pHazards.pPatternIdx].pPattern[pHazards.pEntryIdx];
                // Integer Range excludes its upper bound, so the hazard id is one of 0 to 4.
                int         id      = UnityEngine.Random.Range (0, 5);
                mCreateAsset (entry.pType, id, Vector3.zero, new clMonoBase.stPathSetup (entry.pPathID, entry.pMode, entry.pDuration, true, false));


                pHazards.pEntryIdx++;
                // Past the end, jump back to entry 3 so the first three entries play only once,
                // and start the timer at -3 to add three seconds. In hazard table A, entry 3 has a
                // delay of 2, which gives a 5 second gap. Every table therefore needs at least
                // four entries.
                if (pHazards.pEntryIdx >= cPATTERN_HAZARD[pHazards.pPatternIdx].pPattern.Length)
                {
                    pHazards.pEntryIdx  = 3;
                    pHazards.pTime  = -3;
                }
            }
        }

        if (pItems.pEnabled)
        {
            pItems.pTime    += Time.deltaTime;
            if (pItems.pTime >= cPATTERN_ITEM[pItems.pPatternIdx].pPattern[pItems.pEntryIdx].pRelease)
            {
                pItems.pTime     -= cPATTERN_ITEM[pItems.pPatternIdx].pPattern[pItems.pEntryIdx].pRelease;
                stEntry     entry   = cPATTERN_ITEM[pItems.pPatternIdx].pPattern[pItems.pEntryIdx];
                // Items always use id 0, whereas hazards draw a random id.
                mCreateAsset (entry.pType, 0, Vector3.zero, new clMonoBase.stPathSetup (entry.pPathID, entry.pMode, entry.pDuration, true, false));
                pItems.pEntryIdx++;
                // Same wrap as for hazards: in item table A, entry 3 has a delay of 3, so the gap
                // after the last entry is 6 seconds.
                if (pItems.pEntryIdx >= cPATTERN_ITEM[pItems.pPatternIdx].pPattern.Length)
                {
                    pItems.pEntryIdx    = 3;
                    pItems.pTime    = -3;
                }
            }
        }
    }


    /// <summary>
    /// Starts both streams with one random pattern index shared by items and hazards, clears both
    /// timers, then switches Update into Release. Entry indices keep their current values; on a
    /// fresh component they are zero, so playback starts at the first entry.
    /// </summary>
    public void mEnabled ()
    {
        int     idx     = UnityEngine.Random.Range (0, cPATTERN_HAZARD.Length);
        pHazards.pPatternIdx   = idx;
        pHazards.pTime = 0;
        // Chained assignment sets both the hazard stream flag and the component switch to true.
        pHazards.pEnabled =
        pEnabled  = true;
        pPrgCtrl     = enPrgCtrl.Release;

        pItems.pPatternIdx     = idx;
        pItems.pTime = 0;
        pItems.pEnabled = true;
    }

    /// <summary>
    /// Empty; all setup happens in mEnabled.
    /// </summary>
    void Start ()
    {

	}

    void Update ()
    {
        // Nothing spawns while paused or while the game is not running. Because time only
        // accumulates inside mProcess, pauses do not shorten pending delays.
        if (pEnabled && !clGameData.pPaused && clGameData.pGame.pRunning)
        {
            switch (pPrgCtrl)
            {
                case enPrgCtrl.Release : mProcess ();
                    break;
            }
        }
    }
}
