// Stand-in for Unity: plain physics with spheres as the one collider shape, written for the game's
// scripts. Triggers, collision contact, rigidbody motion, raycasts and overlap tests are real
// geometry; there is no collision response. Own code; not Unity's.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        // The mass is 1, so a force and an acceleration change the velocity alike.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force * Time.deltaTime;
    }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);
        internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<T> Active<T>() where T : Component =>
            GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToList();

        static bool Overlap(SphereCollider a, SphereCollider b) =>
            Vector3.Distance(a.transform.position, b.transform.position) <= a.radius + b.radius;

        // Moves rigidbodies, then sends trigger enter/exit for pairs with a trigger that start or stop
        // overlapping, and OnCollisionStay for touching solid pairs. A pair whose collider is gone or
        // inactive is dropped without a message.
        internal static void Simulate(float deltaTime)
        {
            foreach (Rigidbody body in Active<Rigidbody>())
            {
                if (body.useGravity) body.velocity += gravity * deltaTime;
                body.transform.position += body.velocity * deltaTime;
            }
            List<SphereCollider> colliders = Active<SphereCollider>();
            touching.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    SphereCollider a = colliders[i], b = colliders[j];
                    bool overlap = Overlap(a, b);
                    if (a.isTrigger || b.isTrigger)
                    {
                        string message = overlap && touching.Add((a, b)) ? "OnTriggerEnter"
                            : !overlap && touching.Remove((a, b)) ? "OnTriggerExit" : null;
                        if (message == null) continue;
                        Send(a, message, b);
                        Send(b, message, a);
                    }
                    else if (overlap)
                    {
                        Send(a, "OnCollisionStay", new Collision { gameObject = b.gameObject });
                        Send(b, "OnCollisionStay", new Collision { gameObject = a.gameObject });
                    }
                }
            }
        }

        static void Send(Collider to, string message, object argument)
        {
            foreach (Behaviour b in to.gameObject.components.OfType<Behaviour>().ToList()) if (b.live) b.Send(message, argument);
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Active<SphereCollider>().Where(c => Vector3.Distance(position, c.transform.position) <= radius + c.radius).ToArray<Collider>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);

        // The nearest sphere the ray enters within maxDistance; one the ray starts inside is not hit.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (SphereCollider c in Active<SphereCollider>())
            {
                Vector3 offset = ray.origin - c.transform.position;
                float b = Vector3.Dot(offset, ray.direction);
                float outside = Vector3.Dot(offset, offset) - c.radius * c.radius;
                float discriminant = b * b - outside;
                if (outside < 0f || discriminant < 0f) continue;
                float distance = -b - MathF.Sqrt(discriminant);
                if (distance < 0f || distance > maxDistance || distance >= nearest) continue;
                nearest = distance;
                Vector3 point = ray.origin + ray.direction * distance;
                hitInfo = new RaycastHit { point = point, normal = (point - c.transform.position).normalized, distance = distance, collider = c };
            }
            return hitInfo.collider != null;
        }
    }
}
