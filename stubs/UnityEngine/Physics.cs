// Stand-in for Unity's physics (UnityEngine): colliders and bodies that hold their values, a CharacterController that
// moves its transform over a ground just under it, and queries that find nothing (no physics scene here).
using System;

namespace UnityEngine
{
    [Flags] public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4, CollidedSides = 1, CollidedAbove = 2, CollidedBelow = 4 }
    public enum ForceMode { Force, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public class Collider : Component
    {
        public bool enabled = true, isTrigger;
        // World axis-aligned box of a local box (center, size) under this object's transform.
        protected Bounds WorldBox(Vector3 center, Vector3 size)
        {
            Transform t = transform;
            Vector3 s = t.lossyScale, e = Vector3.Scale(size, s) * 0.5f;
            Vector3 ax = t.rotation * Vector3.right, ay = t.rotation * Vector3.up, az = t.rotation * Vector3.forward;
            Vector3 ext = new Vector3(Mathf.Abs(ax.x) * e.x + Mathf.Abs(ay.x) * e.y + Mathf.Abs(az.x) * e.z,
                Mathf.Abs(ax.y) * e.x + Mathf.Abs(ay.y) * e.y + Mathf.Abs(az.y) * e.z,
                Mathf.Abs(ax.z) * e.x + Mathf.Abs(ay.z) * e.y + Mathf.Abs(az.z) * e.z);
            return new Bounds(t.TransformPoint(center), ext * 2f);
        }
        /// <summary>
        /// Colliders that don't override this get a zero-sized box at the object's position.
        /// Unity's bounds follow the collider's actual shape.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
    public class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds => WorldBox(center, size);
    }
    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public override Bounds bounds => WorldBox(center, Vector3.one * radius * 2f);
    }
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f, height = 2f;
        public int direction = 1;
        public override Bounds bounds
        {
            get { Vector3 s = Vector3.one * radius * 2f; s[direction] = Mathf.Max(height, radius * 2f); return WorldBox(center, s); }
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center, velocity;
        public float radius = 0.5f, height = 2f, slopeLimit = 45f, stepOffset = 0.3f;
        public bool detectCollisions = true;
        public CollisionFlags collisionFlags;
        /// <summary>
        /// Always true here, even before any Move or after an upward one. Unity reports whether the
        /// last Move touched ground below.
        /// </summary>
        public bool isGrounded => true;
        public override Bounds bounds => WorldBox(center, new Vector3(radius * 2f, Mathf.Max(height, radius * 2f), radius * 2f));
        // The ground is taken to be right under the controller: downward motion stops on it and reports Below.
        public CollisionFlags Move(Vector3 motion)
        {
            collisionFlags = motion.y < 0f ? CollisionFlags.Below : CollisionFlags.None;
            if (motion.y < 0f) motion.y = 0f;
            transform.position += motion;
            velocity = Time.deltaTime > 0f ? motion / Time.deltaTime : Vector3.zero;
            return collisionFlags;
        }
        /// <summary>
        /// Drops the vertical part, applies no gravity and always returns true. Unity's SimpleMove
        /// adds gravity and returns whether the controller is grounded.
        /// </summary>
        public bool SimpleMove(Vector3 speed) { Move(new Vector3(speed.x, 0f, speed.z) * Time.deltaTime); return true; }
    }

    public class Collider2D : Component
    {
        public bool enabled = true, isTrigger;
        /// <summary>
        /// BoxCollider2D doesn't override this, so its size and offset never reach its bounds here.
        /// </summary>
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one, offset;
        public Vector2 center { get => offset; set => offset = value; }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic, useGravity = true, detectCollisions = true;
        public float mass = 1f, drag, angularDrag = 0.05f;
        public Vector3 velocity, angularVelocity;
        /// <summary>
        /// Does nothing here; Unity applies the torque to the body.
        /// </summary>
        public void AddTorque(Vector3 torque, ForceMode mode = ForceMode.Force) { }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public class ControllerColliderHit
    {
        public Collider collider;
        public Vector3 point, normal, moveDirection;
        public GameObject gameObject => collider?.gameObject;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5, AllLayers = -1, IgnoreRaycastLayer = 4;
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { hit = default; return false; }
        public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => false;
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { hit = default; return false; }
        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => false;
        public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) => new RaycastHit[0];
        public static bool CheckCapsule(Vector3 start, Vector3 end, float radius, int layerMask = DefaultRaycastLayers) => false;
    }

    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public float speed = 3.5f, angularSpeed = 120f, acceleration = 8f, stoppingDistance, radius = 0.5f, height = 2f;
        public bool updatePosition = true, updateRotation = true, isStopped;
        /// <summary>
        /// Only stores the target and returns true. No path is computed and the agent never moves,
        /// whereas Unity plans a path and steers the agent along it.
        /// </summary>
        public bool SetDestination(Vector3 target) { destination = target; return true; }
    }
}
