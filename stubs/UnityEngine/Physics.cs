// Stand-in for Unity's physics (Rigidbody, Collider, RaycastHit, Ray, Physics.Raycast against box colliders).
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
    }

    /// <summary>A box: the object's position plus or minus half its scale.</summary>
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public struct Ray { }

    public static class Physics
    {
        /// <summary>The nearest active collider the ray meets, leaving out those it starts inside, as Unity does.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (var o in SceneManager.objects)
            {
                var collider = o.GetComponent<Collider>();
                if (collider == null || !o.activeInHierarchy) continue;
                float enter = Entry(origin, direction, o.transform.position, o.transform.localScale);
                if (enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }

        /// <summary>Slab test: the distance at which the ray enters the box, or infinity.</summary>
        static float Entry(Vector3 origin, Vector3 direction, Vector3 centre, Vector3 size)
        {
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] c = { centre.x, centre.y, centre.z }, s = { size.x, size.y, size.z };
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float min = c[i] - s[i] / 2, max = c[i] + s[i] / 2;
                if (d[i] == 0)
                {
                    if (o[i] < min || o[i] > max) return float.PositiveInfinity;
                    continue;
                }
                float t1 = (min - o[i]) / d[i], t2 = (max - o[i]) / d[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return enter >= 0 && enter <= exit ? enter : float.PositiveInfinity;
        }
    }
}
