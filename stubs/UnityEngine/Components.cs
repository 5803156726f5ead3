// Stand-in for the Unity engine's built-in components, 2D physics (boxes only, no rotation) and scene loading.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object
    {
        public Bounds bounds;

        /// <summary>
        /// Unity has no public Sprite constructor, since sprites come from assets or Sprite.Create.
        /// Here a name plus a width and height centred on the origin make one.
        /// </summary>
        public Sprite(string name, float width = 1f, float height = 1f)
        {
            this.name = name;
            bounds = new Bounds(Vector3.zero, new Vector3(width, height, 0f));
        }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Unity has no public AudioClip constructor either; here a clip is only a name.
        /// </summary>
        public AudioClip(string name)
        {
            this.name = name;
        }
    }

    /// <summary>The speaker's stand-in: a clip played is printed.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip)
        {
            Debug.Log("[sound] " + (clip == null ? "none" : clip.name));
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public bool flipX;
    }

    public class ParticleSystem : Component
    {
        public float startLifetime = 1f;
        public bool isPlaying;

        /// <summary>
        /// Only the flag is set here and no particles are emitted, unlike Unity.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset = Vector2.zero;

        Vector3 Min { get { return transform.position + Vector3.Scale(offset, transform.lossyScale) - Half; } }
        Vector3 Max { get { return transform.position + Vector3.Scale(offset, transform.lossyScale) + Half; } }
        Vector3 Half { get { Vector3 s = Vector3.Scale(size, transform.lossyScale) / 2f; return new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y)); } }

        internal bool Overlaps(BoxCollider2D b)
        {
            return Min.x < b.Max.x && b.Min.x < Max.x && Min.y < b.Max.y && b.Min.y < Max.y;
        }

        /// <summary>Distance from a point to the box, 0 inside.</summary>
        internal float Distance(Vector2 p)
        {
            float dx = Mathf.Max(Mathf.Max(Min.x - p.x, p.x - Max.x), 0f), dy = Mathf.Max(Mathf.Max(Min.y - p.y, p.y - Max.y), 0f);
            return Mathf.Sqrt(dx * dx + dy * dy);
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        static IEnumerable<BoxCollider2D> Near(Vector2 p, float radius)
        {
            return Engine.Boxes().Where(c => c.Distance(p) <= radius).ToList();
        }

        /// <summary>With a zero direction, as the scripts use it: a point test.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            // The direction is ignored here, whereas Unity casts the ray along it.
            return new RaycastHit2D { collider = Near(origin, 0f).FirstOrDefault() };
        }

        /// <summary>With a zero direction: every collider the circle touches.</summary>
        public static RaycastHit2D[] CircleCastAll(Vector2 origin, float radius, Vector2 direction)
        {
            return Near(origin, radius).Select(c => new RaycastHit2D { collider = c }).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Progress climbs over three frames to 0.9, where it waits while activation is held.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var op = new AsyncOperation { scene = sceneName };
            Engine.loads.Add(op);
            return op;
        }

        public static void LoadScene(string sceneName)
        {
            LoadSceneAsync(sceneName).frames = 2;
        }
    }
}
