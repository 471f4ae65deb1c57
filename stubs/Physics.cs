// Stand-in for the Unity engine: plain physics with axis-aligned boxes. Colliders are the boxes
// that hold their rotated shape; a character controller slides axis by axis; rigidbodies only
// gather velocity from forces and are not simulated further.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Bounds
    {
        public Vector3 center, size;

        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }

        public Vector3 min { get { return center - size / 2; } }
        public Vector3 max { get { return center + size / 2; } }
    }

    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public abstract Bounds bounds { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        public override Bounds bounds
        {
            get
            {
                Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = Vector3.Scale(size / 2, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1));
                    corner = transform.position + transform.rotation * (center + corner);
                    min = Vector3.Min(min, corner);
                    max = Vector3.Max(max, corner);
                }
                return new Bounds((min + max) / 2, max - min);
            }
        }
    }

    [Flags]
    public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

    public class ControllerColliderHit
    {
        public CharacterController controller;
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class CharacterController : Collider
    {
        /// <summary>
        /// Move never reads slopeLimit or stepOffset here, unlike Unity, where the controller
        /// climbs steps up to stepOffset high and will not walk up slopes steeper than slopeLimit.
        /// </summary>
        public float height = 2, radius = 0.5f, slopeLimit = 45, stepOffset = 0.3f;
        public Vector3 center;
        public CollisionFlags collisionFlags;

        public override Bounds bounds { get { return new Bounds(transform.position + center, new Vector3(2 * radius, height, 2 * radius)); } }

        public CollisionFlags Move(Vector3 motion)
        {
            collisionFlags = CollisionFlags.None;
            List<Collider> touched = new List<Collider>();
            Collider[] solids = Physics.Colliders().Where(c => !c.isTrigger && !c.transform.IsChildOf(transform)).ToArray();
            Bounds[] boxes = solids.Select(c => c.bounds).ToArray();
            // A controller that grew into the ground below stands back up on it.
            foreach (Bounds box in boxes)
                if (Physics.Overlap(bounds, box) && bounds.center.y > box.center.y)
                    transform.position += Vector3.up * (box.max.y - bounds.min.y);
            for (int axis = 0; axis < 3; axis++)
            {
                if (motion[axis] == 0)
                    continue;
                Vector3 position = transform.position;
                position[axis] += motion[axis];
                transform.position = position;
                for (int i = 0; i < solids.Length; i++)
                {
                    Collider solid = solids[i];
                    Bounds own = bounds, other = boxes[i];
                    if (!Physics.Overlap(own, other))
                        continue;
                    position[axis] += motion[axis] > 0 ? other.min[axis] - own.max[axis] : other.max[axis] - own.min[axis];
                    transform.position = position;
                    collisionFlags |= axis != 1 ? CollisionFlags.Sides : motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
                    if (!touched.Contains(solid))
                        touched.Add(solid);
                }
            }
            foreach (Collider solid in touched)
                SendMessage("OnControllerColliderHit", new ControllerColliderHit { controller = this, collider = solid }, SendMessageOptions.DontRequireReceiver);
            return collisionFlags;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>
        /// Velocity changes at once by force times Time.deltaTime, with no mass. Unity's default
        /// force mode divides by the body's mass and applies the change in the next physics step.
        /// </summary>
        public void AddForce(float x, float y, float z) { velocity += new Vector3(x, y, z) * Time.deltaTime; }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider.transform; } }
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
    }

    public static class Physics
    {
        const float contactOffset = 1e-4f;

        internal static IEnumerable<Collider> Colliders()
        {
            return Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed);
        }

        // Boxes that only touch, or meet by less than the contact offset, do not overlap.
        internal static bool Overlap(Bounds a, Bounds b)
        {
            for (int i = 0; i < 3; i++)
                if (a.max[i] <= b.min[i] + contactOffset || a.min[i] >= b.max[i] - contactOffset)
                    return false;
            return true;
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            return Raycast(origin, direction, out _, maxDistance);
        }

        // The nearest box the ray enters within maxDistance; a box that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            direction = direction.normalized;
            foreach (Collider collider in Colliders())
            {
                Bounds box = collider.bounds;
                float near = 0, far = float.MaxValue;
                bool inside = true;
                for (int i = 0; i < 3; i++)
                {
                    inside &= origin[i] > box.min[i] && origin[i] < box.max[i];
                    if (direction[i] == 0)
                    {
                        if (origin[i] < box.min[i] || origin[i] > box.max[i])
                            far = -1;
                        continue;
                    }
                    float t1 = (box.min[i] - origin[i]) / direction[i], t2 = (box.max[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && near <= maxDistance && (hitInfo.collider == null || near < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = collider, distance = near };
            }
            return hitInfo.collider != null;
        }

        public static bool CheckSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0).Select(c => c.bounds)
                .Any(box => (Vector3.Max(box.min, Vector3.Min(position, box.max)) - position).magnitude <= radius);
        }

        // OnTriggerStay to both objects of each overlapping pair in which one collider is a trigger.
        internal static void SendTriggers()
        {
            // Neither object of a pair needs a Rigidbody here, unlike Unity, which sends trigger
            // messages only when at least one of the two has a Rigidbody or character controller.
            Collider[] colliders = Colliders().ToArray();
            Bounds[] boxes = colliders.Select(c => c.bounds).ToArray();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(boxes[i], boxes[j])
                        && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
                    {
                        a.SendMessage("OnTriggerStay", b, SendMessageOptions.DontRequireReceiver);
                        b.SendMessage("OnTriggerStay", a, SendMessageOptions.DontRequireReceiver);
                    }
                }
        }
    }
}
