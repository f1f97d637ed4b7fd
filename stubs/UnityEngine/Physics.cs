// Stand-in for Unity's Transform, Camera, Collider and Physics: world positions, a perspective
// camera at its transform, and colliders as axis-aligned boxes around their objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Vector3 worldPosition;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        /// <summary>
        /// Setting rotation in this stub leaves children in place, whereas in Unity turning a
        /// parent also turns and moves its children.
        /// </summary>
        public Quaternion rotation = Quaternion.identity;

        // Children move with their parent.
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                Vector3 shift = value - worldPosition;
                worldPosition = value;
                foreach (Transform child in children) child.position += shift;
            }
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 right => rotation * Vector3.right;

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 worldPosition)
        {
            if (worldPosition != position) rotation = Quaternion.LookRotation(worldPosition - position);
        }

        public void Translate(Vector3 translation) => position += rotation * translation;
        public void Rotate(Vector3 eulerAngles) => rotation = rotation * Quaternion.Euler(eulerAngles);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main =>
            Engine.objects.Where(o => o.active && o.tag == "MainCamera").Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c);

        float HalfHeight => (float)Math.Tan(fieldOfView * Math.PI / 360);
        float Aspect => (float)Screen.width / Screen.height;

        public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.rotation * new Vector3(
            (2 * position.x / Screen.width - 1) * HalfHeight * Aspect, (2 * position.y / Screen.height - 1) * HalfHeight, 1));

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            return new Vector3((v.x / v.z / HalfHeight / Aspect + 1) * Screen.width / 2, (v.y / v.z / HalfHeight + 1) * Screen.height / 2, v.z);
        }
    }

    public class Collider : Component
    {
        /// <summary>
        /// Bounds here are a box of this size centred on the object, ignoring rotation and scale;
        /// Unity derives a collider's bounds from its actual shape and transform.
        /// </summary>
        public Vector3 size = Vector3.one;
        public Bounds bounds => new Bounds(transform.position, size);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static Collider[] Active() =>
            Engine.objects.Where(o => o.active).SelectMany(o => o.components.OfType<Collider>()).ToArray();

        // The nearest active collider along the ray, leaving out any that holds the ray's start.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
        {
            hitInfo = new RaycastHit { distance = distance };
            Ray ray = new Ray(origin, direction);
            foreach (Collider c in Active())
                if (!c.bounds.Contains(origin) && c.bounds.IntersectRay(ray, out float along) && along <= hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, distance = along };
            return hitInfo.collider;
        }

        public static bool Linecast(Vector3 start, Vector3 end) => Raycast(start, end - start, out _, Vector3.Distance(start, end));

        // Overlapping colliders of two objects both get OnTriggerEnter, then OnTriggerStay each frame, then OnTriggerExit (sent first).
        internal static void SendTriggers()
        {
            // Every pair of overlapping colliders on different objects gets messages here, with no
            // trigger flag or Rigidbody needed, as Unity requires.
            Collider[] all = Active();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                    if (all[i].gameObject != all[j].gameObject && all[i].bounds.Intersects(all[j].bounds))
                        now.Add((all[i], all[j]));
            foreach (var pair in touching.Where(p => !now.Contains(p))) Send(pair, "OnTriggerExit");
            foreach (var pair in now) Send(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
            touching = now;
        }

        static void Send((Collider a, Collider b) pair, string message)
        {
            pair.a.gameObject.SendMessage(message, pair.b, SendMessageOptions.DontRequireReceiver);
            pair.b.gameObject.SendMessage(message, pair.a, SendMessageOptions.DontRequireReceiver);
        }
    }
}
