// The stand-in for Unity: plain physics with axis-aligned boxes, no rotation of boxes and no gravity.
using System;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }

        internal virtual void Bounds(out Vector3 min, out Vector3 max) { min = max = transform.position; }

        internal bool Overlaps(Collider other)
        {
            Bounds(out Vector3 a0, out Vector3 a1);
            other.Bounds(out Vector3 b0, out Vector3 b1);
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }

        internal static void Box(Vector3 centre, Vector3 half, out Vector3 min, out Vector3 max)
        {
            half = new Vector3(Math.Abs(half.x), Math.Abs(half.y), Math.Abs(half.z));
            min = centre - half;
            max = centre + half;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale;
            Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
            Box(c, new Vector3(size.x * s.x, size.y * s.y, size.z * s.z) / 2f, out min, out max);
        }
    }

    public class CharacterController : Collider
    {
        public float height = 2f;
        public float radius = 0.5f;
        public bool isGrounded { get; private set; }

        internal override void Bounds(out Vector3 min, out Vector3 max) =>
            Box(transform.position, new Vector3(radius, height / 2f, radius), out min, out max);

        /// <summary>
        /// Unlike Unity, which collides in every direction and slides along walls, this Move only
        /// drops the box onto the highest top face beneath it when moving down; all other motion
        /// passes through colliders.
        /// </summary>
        public void Move(Vector3 motion)
        {
            Bounds(out Vector3 min, out Vector3 max);
            float floor = float.NegativeInfinity;
            if (motion.y < 0)
                foreach (Collider c in Engine.Components<Collider>())
                {
                    if (c == this || !c.enabled || c.isTrigger || c is WheelCollider) continue;
                    c.Bounds(out Vector3 c0, out Vector3 c1);
                    bool under = min.x + motion.x < c1.x && c0.x < max.x + motion.x && min.z + motion.z < c1.z && c0.z < max.z + motion.z;
                    if (under && c1.y <= min.y + 1e-4f && c1.y > floor) floor = c1.y;
                }
            isGrounded = motion.y < 0 && min.y + motion.y <= floor;
            if (isGrounded) motion.y = floor - min.y;
            transform.position += motion;
        }
    }

    public class WheelCollider : Collider
    {
        public float radius = 0.5f;
        public float steerAngle, motorTorque, brakeTorque;

        internal override void Bounds(out Vector3 min, out Vector3 max) =>
            Box(transform.position, new Vector3(radius, radius, radius), out min, out max);

        /// <summary>
        /// The body is empty here, while Unity sets the wheels' substep counts below and above the
        /// speed threshold.
        /// </summary>
        public void ConfigureVehicleSubsteps(float speedThreshold, int stepsBelowThreshold, int stepsAboveThreshold) { }

        /// <summary>
        /// Gives the transform's own pose, while Unity gives the pose after suspension travel and
        /// wheel spin.
        /// </summary>
        public void GetWorldPose(out Vector3 pos, out Quaternion quat)
        {
            pos = transform.position;
            quat = transform.rotation;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool isKinematic;
        public float mass = 1f;

        /// <summary>
        /// Changes velocity at once, scaled by Time.deltaTime, while Unity applies the force during
        /// the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Time.deltaTime;
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public float distance { get; internal set; }
        public Vector3 point { get; internal set; }
        public Transform transform => collider == null ? null : (collider.attachedRigidbody?.transform ?? collider.transform);
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray.origin, ray.direction, out hitInfo, float.PositiveInfinity);
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) => Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Engine.Components<Collider>())
            {
                if (!c.enabled) continue;
                c.Bounds(out Vector3 min, out Vector3 max);
                if (Enter(origin, direction, min, max, out float t) && t <= best)
                {
                    best = t;
                    hitInfo = new RaycastHit { collider = c, distance = t, point = origin + direction * t };
                }
            }
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) =>
            Raycast(start, end - start, out hitInfo, (end - start).magnitude);

        // Where the ray enters the box; false when it misses or starts inside.
        static bool Enter(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float enter)
        {
            enter = 0f;
            if (o.x >= min.x && o.x <= max.x && o.y >= min.y && o.y <= max.y && o.z >= min.z && o.z <= max.z) return false;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) return false;
                    continue;
                }
                float t1 = (mins[i] - os[i]) / ds[i], t2 = (maxs[i] - os[i]) / ds[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            enter = near;
            return near <= far && near >= 0f;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main
        {
            get
            {
                foreach (Camera c in Engine.Components<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public Ray ViewportPointToRay(Vector3 position)
        {
            // The field of view is fixed at 60 degrees and the ray starts at the camera itself,
            // while Unity uses fieldOfView and starts the ray on the near plane.
            float tan = (float)Math.Tan(60.0 * Math.PI / 360.0), aspect = (float)Screen.width / Screen.height;
            Vector3 local = new Vector3((position.x * 2f - 1f) * tan * aspect, (position.y * 2f - 1f) * tan, 1f);
            return new Ray(transform.position, transform.rotation * local);
        }

        public Ray ScreenPointToRay(Vector3 position) =>
            ViewportPointToRay(new Vector3(position.x / Screen.width, position.y / Screen.height, 0f));
    }
}
