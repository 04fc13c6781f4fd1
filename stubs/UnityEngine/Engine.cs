// Stand-in for the Unity engine (UnityEngine): values, time, settings and the components without
// work to do here (art, sound, physics); they keep what is set. Not Unity's code; see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public override string ToString() { return FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})"); }
    }

    /// <summary>Kept as Euler angles in degrees.</summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
        internal Vector3 forward
        {
            get
            {
                double pitch = eulerAngles.x * Math.PI / 180, yaw = eulerAngles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(yaw) * Math.Cos(pitch)), (float)(0 - Math.Sin(pitch)), (float)(Math.Cos(yaw) * Math.Cos(pitch)));
            }
        }
        public override string ToString() { return eulerAngles.ToString(); }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    /// <summary>Kept in memory for the run; 0 for a missing key.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> ints = new SortedDictionary<string, int>();
        public static int GetInt(string key) { int v; return ints.TryGetValue(key, out v) ? v : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        /// <summary>
        /// Only prints the address; Unity opens it with the system's handler.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
        /// <summary>
        /// Also sets Player.quit, which ends Program's input loop and any running Player.Run.
        /// </summary>
        public static void Quit() { Console.WriteLine("Application.Quit"); Player.quit = true; }
    }

    /// <summary>The art is missing: each asset is a blank placeholder object named after its path.</summary>
    public static class Resources
    {
        /// <summary>
        /// Path and type are ignored and a new object always comes back, where Unity gives null for
        /// a missing asset.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance) { return Player.Prefab(new GameObject(path)); }
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public override string ToString() { return "Material(" + mainTexture + ")"; }
    }

    public class MeshRenderer : Component
    {
        /// <summary>
        /// A plain field; Unity's material property copies the shared material on first access.
        /// </summary>
        public Material material = new Material();
    }

    public class SkinnedMeshRenderer : Component
    {
        public Material[] materials = new Material[0];
    }

    public class Collider : Component { }

    public class Rigidbody : Component
    {
        /// <summary>
        /// No physics runs: velocity is only stored and never moves the object.
        /// </summary>
        public Vector3 velocity;
        public bool isKinematic;
    }

    public class Camera : Behaviour
    {
        /// <summary>The active camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                // Unlike Unity, the camera's enabled flag is not checked. The result is null if
                // the first active tagged object has no Camera.
                var go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }
    }

    /// <summary>Notes the last clip that it would play.</summary>
    public class AudioSource : Behaviour
    {
        public string played;
        public void PlayOneShot(AudioClip clip) { played = clip == null ? null : clip.name; }
    }

    /// <summary>Notes the last animation that it would play.</summary>
    public class Animation : Behaviour
    {
        public string played;
        public void Play(string animation) { played = animation; }
    }

    public class Animator : Behaviour
    {
        public readonly SortedDictionary<string, bool> parameters = new SortedDictionary<string, bool>();
        /// <summary>
        /// Any name is stored; Unity only sets parameters that the controller defines.
        /// </summary>
        public void SetBool(string name, bool value) { parameters[name] = value; }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount { get; set; } = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene changes at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Player.LoadAtEndOfFrame(sceneName); }
    }
}
