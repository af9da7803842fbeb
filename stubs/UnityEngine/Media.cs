// Stand-in for Unity's engine (UnityEngine): time, screen, cameras, input, text, sprites, textures,
// particles, sound (the speaker prints what it plays), colliders, Resources, logging and attributes.
// Nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// These types keep only fields and small behaviours, and nothing is rendered; deltaTime is
    /// always timeScale/60, a fixed 60 steps per second at scale 1, where Unity measures the real
    /// time of the last frame.
    /// </summary>
    public static class Time
    {
        internal static float mTime;
        public static float timeScale = 1f;
        public static float deltaTime { get { return timeScale / 60f; } }
    }

    public static class Screen
    {
        public static int width { get; private set; } = 768;
        public static int height { get; private set; } = 1024;
        public static void SetResolution(int aWidth, int aHeight, bool aFullscreen) { width = aWidth; height = aHeight; }
    }

    public static class Input
    {
        internal static bool mHeld;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// Only button 0 can read as held here, from the internal mHeld flag; Unity also reports
        /// buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int aButton) { return aButton == 0 && mHeld; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public static Camera main
        {
            get
            {
                foreach (GameObject o in EngineHost.mObjects)
                {
                    Camera c = o.GetComponent<Camera>();
                    if (c != null && c.enabled && o.tag == "MainCamera" && o.mActiveInHierarchy) return c;
                }
                return null;
            }
        }
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TextAlignment { Left, Center, Right }
    public enum TextureFormat { RGB24, RGBA32 }

    public class TextMesh : Component
    {
        public string text = "";
        public TextAnchor anchor;
        public TextAlignment alignment;
        public Color color = Color.white;
    }

    public class Renderer : Behaviour { }
    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        /// Returns null, with an error line, when the rectangle does not fit inside the texture.
        public static Sprite Create(Texture2D aTexture, Rect aRect, Vector2 aPivot, float aPixelsPerUnit)
        {
            if (aTexture == null || aRect.x < 0 || aRect.y < 0 || aRect.x + aRect.width > aTexture.width || aRect.y + aRect.height > aTexture.height)
            {
                Debug.Log("Sprite.Create: the rectangle does not fit inside the texture");
                return null;
            }
            return new Sprite { texture = aTexture, rect = aRect, name = aTexture.name };
        }
    }

    public class Texture2D : Object
    {
        private readonly Color[] mPixels;
        public int width { get; }
        public int height { get; }

        public Texture2D(int aWidth, int aHeight) : this(aWidth, aHeight, TextureFormat.RGBA32, false) { }
        public Texture2D(int aWidth, int aHeight, TextureFormat aFormat, bool aMipChain)
        {
            width = aWidth;
            height = aHeight;
            mPixels = new Color[aWidth * aHeight];
        }

        private int mIndex(int x, int y)
        {
            x = x < 0 ? 0 : x >= width ? width - 1 : x;
            y = y < 0 ? 0 : y >= height ? height - 1 : y;
            return y * width + x;
        }

        public Color GetPixel(int x, int y) { return mPixels[mIndex(x, y)]; }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) mPixels[y * width + x] = c; }
        public void Apply() { }

        /// The screen is blank: the pixels read are opaque black.
        public void ReadPixels(Rect aSource, int aDestX, int aDestY, bool aRecalculateMipMaps)
        {
            for (int x = 0; x < (int)aSource.width; x++)
                for (int y = 0; y < (int)aSource.height; y++)
                    SetPixel(aDestX + x, aDestY + y, Color.black);
        }
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 1f;
        public float emissionRate = 10f;
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        private bool mPlaying, mPaused;
        public AudioClip clip;
        public bool loop;
        public float pitch = 1f;
        public float time;
        public bool isPlaying { get { return mPlaying && !mPaused; } }

        public void Play()
        {
            mPlaying = true;
            mPaused = false;
            Console.WriteLine("[sound] play " + (clip == null ? "(no clip)" : clip.name) + (loop ? " (loop)" : ""));
        }
        public void Stop()
        {
            if (mPlaying && loop && clip != null) Console.WriteLine("[sound] stop " + clip.name);
            mPlaying = mPaused = false;
        }
        public void Pause() { if (mPlaying) mPaused = true; }
        public void UnPause() { mPaused = false; }
    }

    public class Collider : Behaviour { }

    public class Collider2D : Behaviour { }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        public Vector2 offset;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> mPrefabs = new Dictionary<string, GameObject>();
        /// <summary>
        /// Looks only in the in-memory mPrefabs table, so a path gives null unless it was
        /// registered there; Unity loads the asset from a Resources folder.
        /// </summary>
        public static Object Load(string aPath) { return mPrefabs.TryGetValue(aPath, out GameObject p) ? p : null; }
    }

    public static class Debug
    {
        public static void Log(object aMessage) { Console.WriteLine("[log] " + aMessage); }
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        /// <summary>
        /// Prints the link to the console instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string aUrl) { Console.WriteLine("[open] " + aUrl); }
    }

    public class HideInInspector : Attribute { }
    public class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.UI
{
    /// Only the namespace is used by the scripts.
    internal static class Namespace { }
}
