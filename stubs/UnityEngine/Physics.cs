// A stand-in for part of the Unity engine, not the engine: Rigidbody, colliders as turned boxes, the
// enter and exit messages of overlapping pairs, and Physics.Raycast. No gravity and no integration:
// a body moves only when code or the host moves it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints { FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32 }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public bool useGravity = true;
        public bool isKinematic;
        public float mass = 1;
        public RigidbodyConstraints constraints;

        public Vector3 position { get => transform.position; set => transform.position = value; }

        /// <summary>
        /// Sets the position at once, unlike Unity, where MovePosition moves the body during the
        /// next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => this.position = position;
        /// <summary>
        /// Adds force / mass to velocity at once, as Unity's ForceMode.Impulse would, while Unity's
        /// default ForceMode.Force applies the force in the next physics step, scaled by the step's
        /// length.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force / mass;
    }

    // The box is the mesh's size times the world scale, turned by the rotation, around the position.
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Vector3[] Axes() => new[] { transform.right, transform.up, transform.forward };

        internal float[] HalfSize()
        {
            Vector3 size = Vector3.Scale(gameObject.mesh, transform.lossyScale);
            return new[] { Math.Abs(size.x) / 2, Math.Abs(size.y) / 2, Math.Abs(size.z) / 2 };
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class CapsuleCollider : Collider
    {
    }

    public class Collision
    {
        internal Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        internal Collider collider;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo);

        // The nearest box along the ray, triggers included; a box that holds the origin is skipped.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            Vector3 d = direction.normalized;
            float nearest = float.PositiveInfinity;
            foreach (Collider box in Colliders())
            {
                Vector3[] axes = box.Axes();
                float[] half = box.HalfSize();
                Vector3 start = origin - box.transform.position;
                float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    float from = Vector3.Dot(start, axes[i]), step = Vector3.Dot(d, axes[i]);
                    inside &= Math.Abs(from) <= half[i];
                    if (Math.Abs(step) < 1e-9f)
                    {
                        exit = Math.Abs(from) > half[i] ? float.NegativeInfinity : exit;
                        continue;
                    }
                    float near = (-half[i] - from) / step, far = (half[i] - from) / step;
                    enter = Math.Max(enter, Math.Min(near, far));
                    exit = Math.Min(exit, Math.Max(near, far));
                }
                if (!inside && enter >= 0 && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { point = origin + d * enter, collider = box };
                }
            }
            return hitInfo.collider != null;
        }

        // A trigger pair that came apart is sent OnTriggerExit; then a pair that overlaps or touches now and
        // did not last frame is sent OnTriggerEnter when either is a trigger, else OnCollisionEnter.
        internal static void Simulate()
        {
            List<Collider> all = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    // No Rigidbody is required on either side, unlike Unity, where collision and
                    // trigger messages need one on at least one of the two.
                    if (all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j]))
                        now.Add((all[i], all[j]));
                }
            }
            // No OnCollisionExit and no Stay messages are sent, unlike Unity, which sends both.
            foreach (var (a, b) in touching)
            {
                if (!now.Contains((a, b)) && a != null && b != null && (a.isTrigger || b.isTrigger))
                {
                    PlayerLoop.SendAll(a.gameObject, "OnTriggerExit", b);
                    PlayerLoop.SendAll(b.gameObject, "OnTriggerExit", a);
                }
            }
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    PlayerLoop.SendAll(a.gameObject, "OnTriggerEnter", b);
                    PlayerLoop.SendAll(b.gameObject, "OnTriggerEnter", a);
                }
                else
                {
                    PlayerLoop.SendAll(a.gameObject, "OnCollisionEnter", new Collision(b.gameObject));
                    PlayerLoop.SendAll(b.gameObject, "OnCollisionEnter", new Collision(a.gameObject));
                }
            }
            touching = now;
        }

        static List<Collider> Colliders() =>
            PlayerLoop.objects.SelectMany(o => o.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();

        // Separating axes of two turned boxes: the faces of each, and the crossings of their edges.
        static bool Overlap(Collider a, Collider b)
        {
            Vector3[] axesA = a.Axes(), axesB = b.Axes();
            float[] halfA = a.HalfSize(), halfB = b.HalfSize();
            Vector3 between = b.transform.position - a.transform.position;
            List<Vector3> tests = axesA.Concat(axesB).ToList();
            foreach (Vector3 u in axesA)
            {
                foreach (Vector3 v in axesB)
                {
                    Vector3 n = Vector3.Cross(u, v);
                    if (n.magnitude > 1e-4f)
                        tests.Add(n.normalized);
                }
            }
            return tests.All(l => Math.Abs(Vector3.Dot(between, l)) <= Reach(axesA, halfA, l) + Reach(axesB, halfB, l) + 1e-4f);
        }

        static float Reach(Vector3[] axes, float[] half, Vector3 l) =>
            half[0] * Math.Abs(Vector3.Dot(axes[0], l)) + half[1] * Math.Abs(Vector3.Dot(axes[1], l)) + half[2] * Math.Abs(Vector3.Dot(axes[2], l));
    }
}
