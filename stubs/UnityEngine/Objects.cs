// Stand-in for Unity's engine (UnityEngine): objects, game objects, components and transforms.
// Plain behaviour only; EngineHost.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Objects count as null once mDestroyed is set, through the == operators and the bool
    /// conversion, as in Unity; creating, destroying and waking objects and delivering messages go
    /// to EngineHost, whose mObjects list each GameObject joins when constructed.
    /// </summary>
    public class Object
    {
        private string mName = "";
        internal bool mDestroyed;

        public virtual string name { get { return mName; } set { mName = value; } }

        public static Object Instantiate(Object original) { return EngineHost.mInstantiate(original); }
        public static void Destroy(Object obj) { EngineHost.mDestroy(obj, 0f); }
        public static void Destroy(Object obj, float t) { EngineHost.mDestroy(obj, t); }
        public static void DestroyObject(Object obj, float t) { EngineHost.mDestroy(obj, t); }

        private static bool mIsNull(Object o) { return ReferenceEquals(o, null) || o.mDestroyed; }
        public static bool operator ==(Object a, Object b)
        {
            bool an = mIsNull(a), bn = mIsNull(b);
            return an || bn ? an && bn : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return !mIsNull(o); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> mComponents = new List<Component>();
        internal bool mActive = true;
        internal bool mPrefab;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            mAttach(transform);
            EngineHost.mObjects.Add(this);
        }

        internal void mAttach(Component c) { c.mGameObject = this; mComponents.Add(c); }

        public bool activeSelf { get { return mActive; } }
        internal bool mActiveInHierarchy
        {
            get { return mActive && (transform.parent == null || transform.parent.gameObject.mActiveInHierarchy); }
        }

        /// <summary>
        /// Deactivating only clears the flag, with no OnDisable call as Unity makes; activating
        /// hands the object to EngineHost.mAwakeTree.
        /// </summary>
        public void SetActive(bool aValue)
        {
            if (mActive == aValue) return;
            mActive = aValue;
            if (aValue) EngineHost.mAwakeTree(this);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in mComponents) if (c is T t) return t;
            return default(T);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            mAttach(c);
            EngineHost.mAwakeTree(this);
            return c;
        }

        /// <summary>
        /// Matches the name exactly against every registered object; unlike Unity, a name
        /// containing '/' is not read as a path through the hierarchy.
        /// </summary>
        public static GameObject Find(string aName)
        {
            foreach (GameObject o in EngineHost.mObjects)
                if (o.name == aName && o.mActiveInHierarchy) return o;
            return null;
        }

        public void SendMessage(string aMethod) { SendMessage(aMethod, null); }
        public void SendMessage(string aMethod, object aValue)
        {
            foreach (Component c in mComponents.ToArray())
                if (c is MonoBehaviour) EngineHost.mCall(c, aMethod, aValue);
        }
    }

    public class Component : Object
    {
        internal GameObject mGameObject;
        internal bool mAwoken, mStarted;

        public GameObject gameObject { get { return mGameObject; } }
        public Transform transform { get { return mGameObject.transform; } }
        public string tag { get { return mGameObject.tag; } set { mGameObject.tag = value; } }
        public override string name { get { return mGameObject.name; } set { mGameObject.name = value; } }
        public T GetComponent<T>() { return mGameObject.GetComponent<T>(); }
        public void SendMessage(string aMethod) { mGameObject.SendMessage(aMethod); }
        public void SendMessage(string aMethod, object aValue) { mGameObject.SendMessage(aMethod, aValue); }
    }

    public class Behaviour : Component
    {
        private bool mEnabled = true;
        public bool enabled { get { return mEnabled; } set { mEnabled = value; } }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Transform : Component, IEnumerable
    {
        private Transform mParent;
        internal readonly List<Transform> mChildren = new List<Transform>();
        private Vector3 mLocalPosition;
        private Quaternion mLocalRotation = Quaternion.identity;
        private Vector3 mLocalScale = Vector3.one;

        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 lPos = position, lScale = mLossyScale;
                Quaternion lRot = rotation;
                mSetParent(value);
                position = lPos;
                rotation = lRot;
                Vector3 lParentScale = mParent == null ? Vector3.one : mParent.mLossyScale;
                mLocalScale = new Vector3(mDiv(lScale.x, lParentScale.x), mDiv(lScale.y, lParentScale.y), mDiv(lScale.z, lParentScale.z));
            }
        }

        internal void mSetParent(Transform aParent)
        {
            if (mParent != null) mParent.mChildren.Remove(this);
            mParent = aParent;
            if (aParent != null) aParent.mChildren.Add(this);
            if (aParent != null && aParent.gameObject.mPrefab) EngineHost.mMarkPrefab(gameObject);
        }

        private static float mDiv(float a, float b) { return b == 0f ? 0f : a / b; }

        public Vector3 localPosition { get { return mLocalPosition; } set { mLocalPosition = value; } }
        public Quaternion localRotation { get { return mLocalRotation; } set { mLocalRotation = value; } }
        public Vector3 localScale { get { return mLocalScale; } set { mLocalScale = value; } }
        internal Vector3 mLossyScale { get { return mParent == null ? mLocalScale : Vector3.Scale(mParent.mLossyScale, mLocalScale); } }

        public Vector3 position
        {
            get { return mParent == null ? mLocalPosition : mParent.TransformPoint(mLocalPosition); }
            set
            {
                if (mParent == null) { mLocalPosition = value; return; }
                Vector3 l = Quaternion.Inverse(mParent.rotation) * (value - mParent.position);
                Vector3 s = mParent.mLossyScale;
                mLocalPosition = new Vector3(mDiv(l.x, s.x), mDiv(l.y, s.y), mDiv(l.z, s.z));
            }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? mLocalRotation : mParent.rotation * mLocalRotation; }
            set { mLocalRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 TransformPoint(Vector3 aPoint) { return position + rotation * Vector3.Scale(mLossyScale, aPoint); }

        public void LookAt(Vector3 aTarget) { rotation = Quaternion.mLookRotation(aTarget - position); }

        /// <summary>
        /// Checks only direct children by exact name; Unity's Transform.Find also accepts a path
        /// such as "a/b" through deeper children.
        /// </summary>
        public Transform Find(string aName)
        {
            foreach (Transform t in mChildren) if (t.name == aName) return t;
            return null;
        }

        public IEnumerator GetEnumerator() { return mChildren.ToArray().GetEnumerator(); }
    }
}
