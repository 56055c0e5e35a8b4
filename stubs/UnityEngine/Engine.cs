// Stand-in for Unity's engine services that the scripts call: input, time, screen, application, random,
// resources (placeholder art), rendering and sound components, camera rays and box-collider raycasts.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public enum KeyCode { Escape = 27, Home = 278, Menu = 319 }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static Touch[] frameTouches = new Touch[0];
        private static KeyCode[] frameKeys = new KeyCode[0];

        internal static void SetFrame(Touch[] touches, KeyCode[] keys)
        {
            frameTouches = touches;
            frameKeys = keys;
        }

        public static int touchCount { get { return frameTouches.Length; } }
        public static Touch[] touches { get { return frameTouches.ToArray(); } }
        /// <summary>
        /// True only in the frame the key was given to, unlike Unity, where GetKey stays true while
        /// the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return frameKeys.Contains(key); }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum ScreenOrientation { Portrait = 1 }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        /// <summary>
        /// The size is fixed at 1080 by 1920 here, while Unity reports the real screen size.
        /// </summary>
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static string persistentDataPath = ".";
        public static bool quitRequested { get; internal set; }

        public static void Quit() { quitRequested = true; }

        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static int seed { set { generator = new System.Random(value); } }

        /// <summary>The maximum is excluded.</summary>
        public static int Range(int min, int max) { return min < max ? generator.Next(min, max) : min; }

        /// <summary>
        /// The result never reaches max here, while Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class Material : Object
    {
        public Material(string name) { this.name = name; }
    }

    public class Texture2D : Object
    {
        internal byte[] png;
        public byte[] EncodeToPNG() { return png; }
    }

    public static class Resources
    {
        /// <summary>Materials are placeholders named as asked; textures are Resources/NAME.png beside the program.</summary>
        public static T Load<T>(string path) where T : Object
        {
            // Any Material path gives a placeholder, never null, unlike Unity, which returns null
            // for a missing asset.
            if (typeof(T) == typeof(Material)) return (T)(Object)new Material(path);
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (typeof(T) == typeof(Texture2D) && File.Exists(file))
            {
                return (T)(Object)new Texture2D { name = path, png = File.ReadAllBytes(file) };
            }
            return null;
        }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>How many times Play was called: the stand-in plays no sound.</summary>
        public int playCount;
        public void Play() { playCount++; }
    }

    public class ParticleSystem : Component
    {
        public int playCount;
        public void Play() { playCount++; }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public BoxCollider collider;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;

        /// <summary>
        /// The camera is found by object name here. Unity returns the enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main { get { return GameObject.Find("Main Camera").GetComponent<Camera>(); } }

        /// <summary>A pinhole ray from the camera's pose through the screen point (vertical field of view).</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            float t = (float)Math.Tan(fieldOfView * Math.PI / 360.0);
            float half = Screen.height / 2f;
            Vector3 local = new Vector3((pos.x - Screen.width / 2f) / half * t, (pos.y - half) / half * t, 1f);
            // The ray starts at the camera's position, while Unity's starts on the near clip
            // plane.
            return new Ray(transform.position, transform.rotation * local);
        }
    }

    public class BoxCollider : Component
    {
        public bool enabled = true;
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled BoxCollider that the ray meets within the distance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (BoxCollider box in PlayerLoop.AllTransforms().SelectMany(t => t.gameObject.components.OfType<BoxCollider>()))
            {
                if (!box.enabled) continue;
                Matrix4x4 toLocal = box.transform.worldToLocalMatrix;
                Vector3 o = toLocal.MultiplyPoint(ray.origin) - box.center;
                Vector3 d = toLocal.MultiplyVector(ray.direction);
                // Only BoxColliders count, and a ray that starts inside one hits it at distance 0.
                // Unity skips colliders that contain the ray's origin.
                float near = 0f, far = maxDistance;
                float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, hs = { box.size.x / 2f, box.size.y / 2f, box.size.z / 2f };
                bool miss = false;
                for (int a = 0; a < 3 && !miss; a++)
                {
                    if (Math.Abs(ds[a]) < 1e-9f)
                    {
                        miss = Math.Abs(os[a]) > hs[a];
                        continue;
                    }
                    float t1 = (-hs[a] - os[a]) / ds[a], t2 = (hs[a] - os[a]) / ds[a];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || (found && near >= hitInfo.distance)) continue;
                found = true;
                hitInfo = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = box };
            }
            return found;
        }
    }
}
