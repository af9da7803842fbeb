// Stand-in for Unity's engine (UnityEngine): the player loop and the host's calls. Lifecycle
// messages are found by name (the most derived declaration), prefabs are copied with their
// references pointing into the copy, 2D circle triggers are checked each frame, and destroys
// happen at frame end. The host (example, tests) loads a scene, runs frames, presses the screen,
// queues GUI clicks and lists what the screen shows.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> mObjects = new List<GameObject>();
        private static readonly List<KeyValuePair<Object, float>> sDestroys = new List<KeyValuePair<Object, float>>();
        private static readonly Dictionary<string, MethodInfo> sMethods = new Dictionary<string, MethodInfo>();
        private static HashSet<(CircleCollider2D, CircleCollider2D)> sTouching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        private static bool sLoading;

        /// Where PlayerPrefs are kept.
        public static string PrefsPath = "PlayerPrefs.txt";

        //------------------------------------------------------------------ host calls
        /// A fresh start: objects, prefabs, time, input and GUI cleared; the saved preferences are read again.
        public static void NewScene()
        {
            foreach (GameObject o in mObjects) mMarkDestroyed(o);
            foreach (GameObject o in Resources.mPrefabs.Values) mMarkDestroyed(o);
            mObjects.Clear();
            Resources.mPrefabs.Clear();
            sDestroys.Clear();
            sTouching.Clear();
            Time.mTime = 0f;
            Time.timeScale = 1f;
            Input.mHeld = false;
            GUILayout.mClick = null;
            GUILayout.mLastPass.Clear();
            PlayerPrefs.mValues = null;
        }

        /// Builds a scene with aBuild, then wakes its active objects, as loading a scene does.
        public static void LoadScene(Action aBuild)
        {
            NewScene();
            sLoading = true;
            try { aBuild(); }
            finally { sLoading = false; }
            foreach (GameObject o in mObjects.ToArray())
                if (o.transform.parent == null) mAwakeTree(o);
        }

        /// Takes a built object (and its children) out of the scene and serves it from Resources.Load(aPath).
        public static void RegisterPrefab(string aPath, GameObject aPrefab)
        {
            mMarkPrefab(aPrefab);
            Resources.mPrefabs[aPath] = aPrefab;
        }

        public static void RunFrames(int aCount) { for (int i = 0; i < aCount; i++) RunFrame(); }

        public static void RunFrame()
        {
            Time.mTime += Time.deltaTime;
            GameObject[] lObjects = mObjects.ToArray();
            foreach (MonoBehaviour b in mBehaviours(lObjects, false))
                if (!b.mStarted) { b.mStarted = true; mCall(b, "Start", null); }
            mEach(lObjects, "Update", false);
            mTriggers();
            mEach(lObjects, "OnPostRender", true);
            GUILayout.mControls = new List<string>();
            mEach(lObjects, "OnGUI", false);
            GUILayout.mLastPass = GUILayout.mControls;
            GUILayout.mClick = null;
            foreach (KeyValuePair<Object, float> d in sDestroys.ToArray())
                if (d.Value <= Time.mTime) { sDestroys.Remove(d); mDestroyNow(d.Key); }
        }

        public static void Press(float x, float y) { Input.mousePosition = new Vector3(x, y, 0f); Input.mHeld = true; }
        public static void Release() { Input.mHeld = false; }

        /// The next OnGUI pass acts on the control showing aText.
        public static void QueueClick(string aText) { GUILayout.mClick = aText; }

        /// Each active text and sprite, each active collider's object and position, and the last GUI pass.
        public static List<string> ListScreen()
        {
            List<string> lLines = new List<string>();
            foreach (GameObject o in mObjects)
            {
                if (!o.mActiveInHierarchy) continue;
                foreach (Component c in o.mComponents)
                {
                    if (c is TextMesh t) lLines.Add("text: " + t.text.Replace("\n", " "));
                    if (c is SpriteRenderer s && s.enabled && s.sprite != null) lLines.Add("sprite: " + s.sprite.name);
                    if (c is CircleCollider2D k && k.enabled) lLines.Add("collider: " + o.name + " at " + o.transform.TransformPoint(k.offset));
                }
            }
            foreach (string g in GUILayout.mLastPass) lLines.Add("gui " + g);
            return lLines;
        }

        //------------------------------------------------------------------ lifecycle
        private static IEnumerable<MonoBehaviour> mBehaviours(GameObject[] aObjects, bool aCameraOnly)
        {
            foreach (GameObject o in aObjects)
            {
                if (o.mDestroyed || !o.mActiveInHierarchy) continue;
                if (aCameraOnly) { Camera c = o.GetComponent<Camera>(); if (c == null || !c.enabled) continue; }
                foreach (Component c in o.mComponents.ToArray())
                    if (c is MonoBehaviour b && b.enabled && b.mAwoken && !b.mDestroyed && o.mActiveInHierarchy) yield return b;
            }
        }

        private static void mEach(GameObject[] aObjects, string aMethod, bool aCameraOnly)
        {
            foreach (MonoBehaviour b in mBehaviours(aObjects, aCameraOnly))
                if (b.mStarted) mCall(b, aMethod, null);
        }

        internal static void mAwakeTree(GameObject aObject)
        {
            if (sLoading || aObject.mPrefab) return;
            foreach (Component c in aObject.mComponents.ToArray())
            {
                if (!aObject.mActiveInHierarchy) return;
                if (c is MonoBehaviour && !c.mAwoken) { c.mAwoken = true; mCall(c, "Awake", null); }
            }
            foreach (Transform t in aObject.transform.mChildren.ToArray()) mAwakeTree(t.gameObject);
        }

        /// Calls the most derived method of that name, with aValue when it takes one parameter.
        internal static void mCall(Component aTarget, string aMethod, object aValue)
        {
            Type lType = aTarget.GetType();
            string lKey = lType.FullName + "::" + aMethod;
            if (!sMethods.TryGetValue(lKey, out MethodInfo m))
            {
                for (Type t = lType; m == null && t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
                    foreach (MethodInfo i in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (i.Name == aMethod && i.GetParameters().Length <= 1) { m = i; break; }
                sMethods[lKey] = m;
            }
            if (m == null) return;
            try { m.Invoke(aTarget, m.GetParameters().Length == 1 ? new[] { aValue } : null); }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine("[exception] " + lType.Name + "." + aMethod + ": " + e.InnerException);
            }
        }

        //------------------------------------------------------------------ triggers
        private static void mTriggers()
        {
            List<CircleCollider2D> lCircles = new List<CircleCollider2D>();
            foreach (GameObject o in mObjects)
                if (o.mActiveInHierarchy)
                    foreach (Component c in o.mComponents)
                        if (c is CircleCollider2D k && k.enabled) lCircles.Add(k);

            HashSet<(CircleCollider2D, CircleCollider2D)> lNow = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            List<(CircleCollider2D, CircleCollider2D)> lEnter = new List<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < lCircles.Count; i++)
                for (int j = i + 1; j < lCircles.Count; j++)
                {
                    CircleCollider2D a = lCircles[i], b = lCircles[j];
                    float lReach = a.radius * a.transform.mLossyScale.x + b.radius * b.transform.mLossyScale.x;
                    // This measures distance in 3D, so a z gap can keep two circles apart. Unity's
                    // 2D physics ignores z. The stub also needs no Rigidbody2D or isTrigger
                    // setting, unlike Unity.
                    if (Vector3.Distance(a.transform.TransformPoint(a.offset), b.transform.TransformPoint(b.offset)) > lReach) continue;
                    lNow.Add((a, b));
                    if (!sTouching.Contains((a, b)) && !sTouching.Contains((b, a))) lEnter.Add((a, b));
                }
            sTouching = lNow;
            // Only OnTriggerEnter2D is sent here. OnTriggerStay2D and OnTriggerExit2D are never
            // sent, unlike Unity.
            foreach ((CircleCollider2D a, CircleCollider2D b) in lEnter)
            {
                a.gameObject.SendMessage("OnTriggerEnter2D", b);
                b.gameObject.SendMessage("OnTriggerEnter2D", a);
            }
        }

        //------------------------------------------------------------------ copies and destroys
        internal static Object mInstantiate(Object aOriginal)
        {
            if (aOriginal == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject lSource = aOriginal as GameObject ?? ((Component)aOriginal).gameObject;
            Dictionary<Object, Object> lMap = new Dictionary<Object, Object>();
            List<Component> lPairs = new List<Component>();
            GameObject lCopy = mCloneTree(lSource, null, lMap, lPairs);
            for (int i = 0; i < lPairs.Count; i += 2) mCopyFields(lPairs[i], lPairs[i + 1], lMap);
            lCopy.name = lSource.name + "(Clone)";
            lCopy.transform.localPosition = lSource.transform.position;
            lCopy.transform.localRotation = lSource.transform.rotation;
            mAwakeTree(lCopy);
            return lMap[aOriginal];
        }

        private static GameObject mCloneTree(GameObject aSource, Transform aParent, Dictionary<Object, Object> aMap, List<Component> aPairs)
        {
            GameObject g = new GameObject(aSource.name) { tag = aSource.tag, mActive = aSource.mActive };
            aMap[aSource] = g;
            aMap[aSource.transform] = g.transform;
            g.transform.mSetParent(aParent);
            g.transform.localPosition = aSource.transform.localPosition;
            g.transform.localRotation = aSource.transform.localRotation;
            g.transform.localScale = aSource.transform.localScale;
            foreach (Component c in aSource.mComponents)
            {
                if (c is Transform) continue;
                Component d = (Component)Activator.CreateInstance(c.GetType(), true);
                g.mAttach(d);
                aMap[c] = d;
                aPairs.Add(c);
                aPairs.Add(d);
            }
            foreach (Transform t in aSource.transform.mChildren) mCloneTree(t.gameObject, g.transform, aMap, aPairs);
            return g;
        }

        /// Engine components copy their whole state; scripts copy their public (serialized) fields.
        private static void mCopyFields(object aSource, object aTarget, Dictionary<Object, Object> aMap)
        {
            for (Type t = aSource.GetType(); t != typeof(Component) && t != typeof(object); t = t.BaseType)
            {
                bool lEngine = t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && (lEngine || f.IsPublic))
                        f.SetValue(aTarget, mRemap(f.GetValue(aSource), aMap));
            }
        }

        private static object mRemap(object aValue, Dictionary<Object, Object> aMap)
        {
            if (aValue is Object o) return aMap.TryGetValue(o, out Object m) ? m : o;
            if (aValue is Array a)
            {
                Array c = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) c.SetValue(mRemap(a.GetValue(i), aMap), i);
                return c;
            }
            Type t = aValue?.GetType();
            if (t != null && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly)
            {
                object c = Activator.CreateInstance(t, true);
                mCopyFields(aValue, c, aMap);
                return c;
            }
            // A List<T> or other non-array collection is shared by the original and the copy.
            // Unity copies serialized lists.
            return aValue;
        }

        internal static void mDestroy(Object aObject, float aDelay)
        {
            if (aObject != null) sDestroys.Add(new KeyValuePair<Object, float>(aObject, Time.mTime + aDelay));
        }

        private static void mDestroyNow(Object aObject)
        {
            if (aObject is GameObject g)
            {
                mMarkDestroyed(g);
                g.transform.mSetParent(null);
                mObjects.RemoveAll(o => o.mDestroyed);
            }
            else if (aObject is Component c && c.mGameObject != null)
            {
                c.mGameObject.mComponents.Remove(c);
                c.mDestroyed = true;
            }
            else aObject.mDestroyed = true;
        }

        private static void mMarkDestroyed(GameObject aObject)
        {
            aObject.mDestroyed = true;
            foreach (Component c in aObject.mComponents) c.mDestroyed = true;
            foreach (Transform t in aObject.transform.mChildren) mMarkDestroyed(t.gameObject);
        }

        internal static void mMarkPrefab(GameObject aObject)
        {
            aObject.mPrefab = true;
            mObjects.Remove(aObject);
            foreach (Transform t in aObject.transform.mChildren) mMarkPrefab(t.gameObject);
        }
    }
}
