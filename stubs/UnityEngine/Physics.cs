// Stand-in for Unity's engine (UnityEngine): colliders as axis-aligned boxes with trigger
// enter/exit, gravity for rigidbodies that stop on static colliders (no other collisions), and
// the camera's screen mapping.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public partial class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Sizes are compared along world axes with rotation ignored, for MeshCollider too, unlike
        /// Unity, which tests each collider's real rotated shape.
        /// </summary>
        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.TransformPoint(center), b = other.transform.TransformPoint(other.center);
            Vector3 sa = Vector3.Scale(size, transform.lossyScale), sb = Vector3.Scale(other.size, other.transform.lossyScale);
            return Mathf.Abs(a.x - b.x) * 2 <= Mathf.Abs(sa.x) + Mathf.Abs(sb.x)
                && Mathf.Abs(a.y - b.y) * 2 <= Mathf.Abs(sa.y) + Mathf.Abs(sb.y)
                && Mathf.Abs(a.z - b.z) * 2 <= Mathf.Abs(sa.z) + Mathf.Abs(sb.z);
        }

        // The height of the box's top (side 1) or bottom (side -1).
        internal float Y(float side) { return transform.TransformPoint(center).y + side * Mathf.Abs(size.y * transform.lossyScale.y) / 2; }
    }
    public partial class BoxCollider : Collider { }
    public partial class MeshCollider : Collider { }

    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32,
        FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public partial class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public RigidbodyConstraints constraints;
        public Vector3 velocity;
    }

    public static partial class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching.Clear(); }

        internal static void Simulate()
        {
            GameObject[] live = Host.objects.Where(g => g.activeInHierarchy).ToArray();
            Collider[] statics = live.Where(g => g.GetComponent<Rigidbody>() == null).SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled && !c.isTrigger).ToArray();
            foreach (Rigidbody body in live.SelectMany(g => g.GetComponents<Rigidbody>()))
            {
                // The constraints field is not read here, so frozen axes still fall, unlike Unity.
                if (!body.useGravity || body.isKinematic) { body.velocity = Vector3.zero; continue; }
                body.velocity += gravity * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
                // A falling body that meets a static collider stops on top of it.
                foreach (Collider own in body.gameObject.GetComponents<Collider>().Where(c => c.enabled))
                {
                    foreach (Collider floor in statics.Where(own.Overlaps))
                    {
                        body.transform.position += Vector3.up * (floor.Y(1) - own.Y(-1));
                        body.velocity = Vector3.zero;
                    }
                }
            }
            Collider[] colliders = live.SelectMany(g => g.GetComponents<Collider>()).Where(c => c.enabled).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Pairs count even when neither object has a Rigidbody, whereas Unity sends
                    // trigger messages only when at least one of the two has one.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b)) now.Add((a, b));
                }
            }
            foreach ((Collider a, Collider b) in now.Where(p => !touching.Contains(p)).ToArray()) Tell(a, b, "OnTriggerEnter");
            foreach ((Collider a, Collider b) in touching.Where(p => !now.Contains(p) && p.Item1 && p.Item2 && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy).ToArray()) Tell(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Tell(Collider a, Collider b, string message)
        {
            a.gameObject.SendMessage(message, b);
            b.gameObject.SendMessage(message, a);
        }
    }

    public partial class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        float? fixedAspect;
        public float aspect { get { return fixedAspect ?? (float)Screen.width / Screen.height; } set { fixedAspect = value; } }

        public static Camera main
        {
            get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.gameObject.tag == "MainCamera"); }
        }

        // The screen, Screen.width by Screen.height pixels, maps onto the orthographic view.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // The orthographic mapping is used even when orthographic is false, unlike Unity,
            // which projects through fieldOfView for a perspective camera.
            float h = orthographicSize;
            return transform.position
                + transform.right * ((position.x / Screen.width - 0.5f) * 2 * h * aspect)
                + transform.up * ((position.y / Screen.height - 0.5f) * 2 * h)
                + transform.forward * position.z;
        }
    }
}
