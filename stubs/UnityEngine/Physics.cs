// Engine stand-in: colliders, rigid bodies and ray casts. Nothing moves by itself: forces change a
// body's velocity and no more. A ray hits the box of each enabled collider (centre: its transform's
// position; size: its scale times a box collider's size); a ray that starts inside a box misses it.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }
    public enum RigidbodyInterpolation { None, Interpolate, Extrapolate }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual Vector3 BoxSize => Vector3.one;
        public Bounds bounds
        {
            get
            {
                Vector3 s = Vector3.Scale(BoxSize, transform.localScale);
                // Only scale is applied, so a rotated collider keeps an axis-aligned box of its
                // unrotated size and a box collider has no centre offset, while Unity's bounds
                // enclose the rotated collider and its centre.
                for (Transform p = transform.parent; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
                return new Bounds(transform.position, new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override Vector3 BoxSize => size;
    }

    public class CharacterController : Collider
    {
        public bool isGrounded;
        /// <summary>
        /// Move only shifts the transform, without sweeping against colliders, updating isGrounded
        /// or returning collision flags as Unity's CharacterController.Move does.
        /// </summary>
        public void Move(Vector3 motion) => transform.position += motion;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true, freezeRotation;
        public float mass = 1f, maxAngularVelocity = 7f;
        public RigidbodyInterpolation interpolation;

        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }

        static Vector3 Change(Vector3 force, float mass, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Impulse: return force / mass;
                case ForceMode.VelocityChange: return force;
                case ForceMode.Acceleration: return force * Time.fixedDeltaTime;
                default: return force / mass * Time.fixedDeltaTime;
            }
        }

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);
        public void AddForce(Vector3 force, ForceMode mode) { if (!isKinematic) velocity += Change(force, mass, mode); }
        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddRelativeForce(float x, float y, float z) => AddForce(transform.rotation * new Vector3(x, y, z));

        public void AddTorque(Vector3 torque, ForceMode mode)
        {
            if (isKinematic || freezeRotation) return;
            angularVelocity += Change(torque, mass, mode);
            if (angularVelocity.magnitude > maxAngularVelocity) angularVelocity = angularVelocity.normalized * maxAngularVelocity;
        }

        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) =>
            AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force);
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) =>
            AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force);
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
        {
            Vector3 from = explosionPosition - Vector3.up * upwardsModifier;
            Vector3 away = transform.position - from;
            float distance = away.magnitude;
            if (distance > explosionRadius) return;
            Vector3 direction = distance > 1e-5f ? away / distance : Vector3.up;
            AddForce(direction * explosionForce * (1 - distance / explosionRadius), mode);
        }

        /// <summary>
        /// Bodies never report sleeping here and WakeUp does nothing, while Unity puts bodies at
        /// rest to sleep.
        /// </summary>
        public bool IsSleeping() => false;
        public void WakeUp() { }
    }

    public class ConfigurableJoint : Component { }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// Empty in this stub, while Unity stops contacts between colliders on the two layers.
        /// </summary>
        public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore) { }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) =>
            Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float nearest = maxDistance;
            foreach (var collider in UnityEngine.Object.FindObjectsOfType<Collider>())
            {
                if (!collider.enabled) continue;
                float? d = Enter(ray, collider.bounds);
                if (d.HasValue && d.Value <= nearest)
                {
                    nearest = d.Value;
                    hitInfo = new RaycastHit { collider = collider, distance = d.Value, point = ray.GetPoint(d.Value) };
                }
            }
            return hitInfo.collider != null;
        }

        // Slab test; a ray starting inside the box does not hit it.
        static float? Enter(Ray ray, Bounds b)
        {
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return null;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                tmin = Math.Max(tmin, Math.Min(t1, t2));
                tmax = Math.Min(tmax, Math.Max(t1, t2));
            }
            if (tmax < tmin || tmin < 0) return null;
            return tmin;
        }
    }
}
