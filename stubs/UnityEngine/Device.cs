// Stand-in for the Unity engine: input, camera, ray casts, physics components, sound and UI, as Unity hands them
// to the game; the host sets the device's readings and sends contacts. No physics engine runs.
using System.Linq;

namespace UnityEngine
{
    public struct Touch
    {
        public Vector2 position;
    }

    public static class Input
    {
        static Touch[] touches = new Touch[0];
        public static Vector3 acceleration;
        public static int touchCount { get { return touches.Length; } }

        public static Touch GetTouch(int index) { return touches[index]; }

        // Stand-in only: count fingers down at one point.
        public static void SetTouches(int count, Vector2 position)
        {
            touches = Enumerable.Repeat(new Touch { position = position }, count).ToArray();
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>(); } }

        // The middle of the screen is straight ahead; the screen's height spans one unit at one unit's distance.
        public Ray ScreenPointToRay(Vector3 position)
        {
            var look = new Vector3((position.x - Screen.width / 2f) / Screen.height, (position.y - Screen.height / 2f) / Screen.height, 1);
            return new Ray { origin = transform.position, direction = transform.rotation * look };
        }
    }

    public static class Physics
    {
        // Against the live box colliders on the mask's layers: a box of their size around their position.
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default(RaycastHit);
            foreach (GameObject g in Engine.live.Where(g => g.activeInHierarchy && (layerMask & 1 << g.layer) != 0))
            {
                foreach (BoxCollider box in g.GetComponents<BoxCollider>())
                {
                    float near = 0, far = hit.collider == null ? maxDistance : hit.distance;
                    for (int axis = 0; axis < 3; axis++)
                    {
                        float from = ray.origin[axis], step = ray.direction[axis];
                        float low = g.transform.position[axis] - box.size[axis] / 2, high = low + box.size[axis];
                        float enter = (low - from) / step, leave = (high - from) / step;
                        near = System.Math.Max(near, System.Math.Min(enter, leave));
                        far = System.Math.Min(far, System.Math.Max(enter, leave));
                    }
                    if (near <= far)
                    {
                        hit = new RaycastHit { collider = box, distance = near };
                    }
                }
            }
            return hit.collider != null;
        }
    }

    public struct LayerMask
    {
        static readonly System.Collections.Generic.List<string> layers = new System.Collections.Generic.List<string> { "Default" };

        // A name not seen before becomes the next layer.
        public static int NameToLayer(string layerName)
        {
            if (!layers.Contains(layerName))
            {
                layers.Add(layerName);
            }
            return layers.IndexOf(layerName);
        }

        public static int GetMask(params string[] layerNames) { return layerNames.Sum(n => 1 << NameToLayer(n)); }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class Canvas : Behaviour
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play() { isPlaying = true; }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        public float fillAmount = 1;
    }

    public class Button : Behaviour
    {
    }
}
