// Stand-in for Unity's engine (UnityEngine): immediate-mode GUILayout. Each call records its
// control's text for the screen listing; a click queued by the host (EngineHost.QueueClick) on a
// text acts on the matching control during the next OnGUI pass.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Nothing is laid out or drawn, unlike Unity: each control only appends a text line to
    /// mControls, and it counts as clicked when the queued mClick text equals its text, which uses
    /// up that click.
    /// </summary>
    public class GUILayoutOption { }

    public static class GUILayout
    {
        internal static List<string> mControls = new List<string>();
        internal static List<string> mLastPass = new List<string>();
        internal static string mClick;

        private static bool mClicked(string aText)
        {
            if (mClick == null || mClick != aText) return false;
            mClick = null;
            return true;
        }

        private static int mPick(int aSelected, string[] aTexts, string aKind)
        {
            mControls.Add(aKind + ": " + string.Join(" | ", aTexts) + " [" + aSelected + "]");
            for (int i = 0; i < aTexts.Length; i++) if (mClicked(aTexts[i])) return i;
            return aSelected;
        }

        public static void Label(string aText) { mControls.Add("Label: " + aText); }
        public static bool Button(string aText) { mControls.Add("Button: " + aText); return mClicked(aText); }
        public static bool Toggle(bool aValue, string aText)
        {
            mControls.Add("Toggle: " + aText + " [" + aValue + "]");
            return mClicked(aText) ? !aValue : aValue;
        }
        public static int Toolbar(int aSelected, string[] aTexts) { return mPick(aSelected, aTexts, "Toolbar"); }
        public static int SelectionGrid(int aSelected, string[] aTexts, int aColumns) { return mPick(aSelected, aTexts, "SelectionGrid"); }
        public static void BeginHorizontal() { }
        public static void EndHorizontal() { }
        public static Vector2 BeginScrollView(Vector2 aPosition, params GUILayoutOption[] aOptions) { return aPosition; }
        public static void EndScrollView() { }
        public static GUILayoutOption Width(float aWidth) { return new GUILayoutOption(); }
        public static GUILayoutOption Height(float aHeight) { return new GUILayoutOption(); }
    }
}
