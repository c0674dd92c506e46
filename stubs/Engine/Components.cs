// Stand-in for Unity's built-in components: Transform (rotation kept, not applied), 2D trigger physics, and plain-state art, sound and camera parts.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation;

        public Transform parent { get { return _parent; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position, scale = lossyScale;
            bool wasActive = go.activeInHierarchy;
            if (_parent != null) _parent.children.Remove(this);
            _parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays)
            {
                position = pos;
                var ps = p == null ? new Vector3(1, 1, 1) : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            if (wasActive != go.activeInHierarchy && !go.destroyed)
            {
                var list = Host.Behaviours(go, true);
                if (wasActive) foreach (var b in list) b.SendDisable(true);
                else if (!Host.building) Host.Wake(list);
            }
        }

        static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

        internal Vector3 lossyScale
        {
            get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); }
        }

        public Vector3 position
        {
            // World position ignores rotation, so a parent's localRotation never turns a child's
            // offset. Unity instead rotates the children's positions with a rotated parent.
            get { return _parent == null ? localPosition : _parent.position + Vector3.Scale(_parent.lossyScale, localPosition); }
            set
            {
                if (_parent == null) { localPosition = value; return; }
                Vector3 d = value - _parent.position, s = _parent.lossyScale;
                localPosition = new Vector3(Div(d.x, s.x), Div(d.y, s.y), Div(d.z, s.z));
            }
        }

        /// <summary>
        /// This moves along world axes. Unity's one-argument Translate instead moves along the
        /// object's own rotated axes (Space.Self).
        /// </summary>
        public void Translate(Vector3 translation) { position = position + translation; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Rigidbody2D : Component
    {
        public bool simulated = true;
        /// <summary>
        /// The body is empty, so no force is applied, while Unity pushes the body.
        /// </summary>
        public void AddForce(Vector2 force) { }
    }

    // Trigger checks after each physics step: a pair that begins to overlap gets OnTriggerEnter2D on both objects.
    internal static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() { touching.Clear(); }

        internal static void Step()
        {
            var cols = Host.objects.ToList().Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components.OfType<BoxCollider2D>())
                .Where(c => c.enabled && !c.destroyed && (c.GetComponent<Rigidbody2D>() == null || c.GetComponent<Rigidbody2D>().simulated))
                .ToList();
            var min = new Vector2[cols.Count];
            var max = new Vector2[cols.Count];
            for (int i = 0; i < cols.Count; i++) Bounds(cols[i], out min[i], out max[i]);
            var now = new HashSet<(Collider2D, Collider2D)>();
            var entered = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    // A pair triggers here even when neither collider has a Rigidbody2D, while
                    // Unity needs one on at least one side. Only OnTriggerEnter2D is ever sent,
                    // never the Stay or Exit messages.
                    if (a.go == b.go || !(a.isTrigger || b.isTrigger)
                        || !(min[i].x < max[j].x && min[j].x < max[i].x && min[i].y < max[j].y && min[j].y < max[i].y)) continue;
                    now.Add((a, b));
                    if (!touching.Contains((a, b))) entered.Add((a, b));
                }
            touching.Clear();
            touching.UnionWith(now);
            foreach (var (a, b) in entered)
            {
                Send(a.go, b);
                Send(b.go, a);
            }
        }

        // Trigger messages go to disabled behaviours too, as in Unity.
        static void Send(GameObject g, Collider2D other)
        {
            if (g.destroyed || !g.activeInHierarchy) return;
            foreach (var b in Host.Behaviours(g, false)) if (b.awoken) b.Send("OnTriggerEnter2D", other);
        }

        static void Bounds(BoxCollider2D c, out Vector2 min, out Vector2 max)
        {
            var s = c.transform.lossyScale;
            var half = new Vector3(Mathf.Abs(c.size.x * s.x) / 2, Mathf.Abs(c.size.y * s.y) / 2);
            min = c.transform.position - half;
            max = c.transform.position + half;
        }
    }

    // Records the last trigger or state; plays no clips (animation events are called by the host).
    public class Animator : Behaviour
    {
        public float speed = 1f;
        public string LastState { get; private set; }
        public void SetTrigger(string name) { LastState = name; }
        public void CrossFade(string stateName, float normalizedTransitionDuration) { LastState = stateName; }
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        /// <summary>
        /// Play, Stop and Pause do nothing here, while Unity plays, stops or pauses the clip.
        /// </summary>
        public void Play() { }
        public void Stop() { }
        public void Pause() { }
    }

    public class AudioListener : Behaviour { }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
    }

    public class Texture : Object { }
    public class Material : Object { }
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class ParticleSystem : Component
    {
        public void Play(bool withChildren) { }
        public void Stop(bool withChildren) { }
        public void Clear(bool withChildren) { }
    }

    public class TrailRenderer : Component
    {
        public int sortingOrder;
    }
}
