// Stand-in of the Unity engine, written for this project: boxes along the world axes, their
// trigger and collision messages, and ray casts.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A box along the world axes around the object's position.
    /// </summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        /// <summary>
        /// Ignores the object's rotation, unlike Unity's BoxCollider, which turns with its
        /// transform.
        /// </summary>
        internal Vector3 min
        {
            get { return transform.position + center - size * 0.5f; }
        }

        internal Vector3 max
        {
            get { return transform.position + center + size * 0.5f; }
        }
    }

    public class Collision
    {
        internal Collision(Collider collider)
        {
            this.collider = collider;
        }

        public Collider collider { get; }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }

        public Vector3 origin { get; }
        public Vector3 direction { get; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Collider collider;
    }

    public static class Physics
    {
        private static HashSet<(BoxCollider, BoxCollider)> s_touching = new HashSet<(BoxCollider, BoxCollider)>();

        /// <summary>
        /// The nearest box that the ray enters within the distance.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float nearest = maxDistance;

            foreach (BoxCollider box in Engine.Active<BoxCollider>())
            {
                float distance = Enter(ray, box);

                if (distance >= 0 && distance <= nearest)
                {
                    nearest = distance;
                    hitInfo.point = ray.origin + ray.direction * distance;
                    hitInfo.collider = box;
                }
            }

            return hitInfo.collider != null;
        }

        /// <summary>
        /// How far along the ray it enters the box, or -1 when it doesn't (or starts inside).
        /// </summary>
        private static float Enter(Ray ray, BoxCollider box)
        {
            float near = float.NegativeInfinity;
            float far = float.PositiveInfinity;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] min = { box.min.x, box.min.y, box.min.z };
            float[] max = { box.max.x, box.max.y, box.max.z };

            for (int axis = 0; axis < 3; ++axis)
            {
                if (direction[axis] == 0)
                {
                    // Parallel to this pair of faces: it passes between them or misses
                    if (origin[axis] < min[axis] || origin[axis] > max[axis])
                    {
                        return -1;
                    }

                    continue;
                }

                float t1 = (min[axis] - origin[axis]) / direction[axis];
                float t2 = (max[axis] - origin[axis]) / direction[axis];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }

            return near <= far && near >= 0 ? near : -1;
        }

        private static bool Overlap(BoxCollider a, BoxCollider b)
        {
            Vector3 aMin = a.min, aMax = a.max, bMin = b.min, bMax = b.max;
            return aMin.x < bMax.x && bMin.x < aMax.x &&
                   aMin.y < bMax.y && bMin.y < aMax.y &&
                   aMin.z < bMax.z && bMin.z < aMax.z;
        }

        /// <summary>
        /// Compares every pair of active boxes on different objects and sends the messages.
        /// </summary>
        internal static void Step()
        {
            List<BoxCollider> boxes = Engine.Active<BoxCollider>();
            HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

            for (int i = 0; i < boxes.Count; ++i)
            {
                for (int j = i + 1; j < boxes.Count; ++j)
                {
                    // Pairs meet here with no Rigidbody on either object, whereas Unity sends
                    // trigger and collision messages only when at least one of the two objects has
                    // a Rigidbody.
                    if (boxes[i].gameObject != boxes[j].gameObject && Overlap(boxes[i], boxes[j]))
                    {
                        touching.Add((boxes[i], boxes[j]));
                        Send(boxes[i], boxes[j], s_touching.Contains((boxes[i], boxes[j])) ? "Stay" : "Enter");
                    }
                }
            }

            // Pairs that parted while both stay active
            foreach ((BoxCollider a, BoxCollider b) in s_touching)
            {
                if (!touching.Contains((a, b)) && boxes.Contains(a) && boxes.Contains(b))
                {
                    Send(a, b, "Exit");
                }
            }

            s_touching = touching;
        }

        private static void Send(BoxCollider a, BoxCollider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Engine.Send(a.gameObject, "OnTrigger" + phase, b);
                Engine.Send(b.gameObject, "OnTrigger" + phase, a);
            }
            else if (phase != "Stay")
            {
                // No OnCollisionStay is sent in this stub, unlike Unity, which sends it every
                // physics step while the two bodies keep touching.
                Engine.Send(a.gameObject, "OnCollision" + phase, new Collision(b));
                Engine.Send(b.gameObject, "OnCollision" + phase, new Collision(a));
            }
        }

        internal static void Reset()
        {
            s_touching.Clear();
        }
    }
}
