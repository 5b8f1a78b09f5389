// A stand-in for the Unity engine: box physics (every collider an axis-aligned box), meshes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    internal struct Box
    {
        public Vector3 min, max;
        public Box(Vector3 center, Vector3 half) { min = center - half; max = center + half; }
        public Vector3 center => (min + max) / 2;
        public Vector3 Closest(Vector3 p) => new Vector3(Math.Clamp(p.x, min.x, max.x), Math.Clamp(p.y, min.y, max.y), Math.Clamp(p.z, min.z, max.z));
        public bool Holds(Vector3 p) => p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y && p.z >= min.z && p.z <= max.z;
    }

    public class Collider : Component
    {
        public bool isTrigger;
        internal virtual Box Box => new Box(transform.position, Vector3.zero);
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // Scaled by localScale; rotation is ignored.
        internal override Box Box
        {
            get
            {
                var s = transform.localScale;
                return new Box(transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z),
                    new Vector3(MathF.Abs(size.x * s.x), MathF.Abs(size.y * s.y), MathF.Abs(size.z * s.z)) / 2);
            }
        }
    }

    public class CharacterController : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        internal override Box Box => new Box(transform.position + center, new Vector3(radius, height / 2, radius));

        // Axis by axis; each step ends where the box would begin to overlap a solid collider of another object.
        public void Move(Vector3 motion)
        {
            const float skin = 1e-4f;
            var solids = Physics.Colliders(Engine.objects).Where(c => c.gameObject != gameObject && !c.isTrigger).Select(c => c.Box).ToList();
            for (int axis = 0; axis < 3; axis++)
            {
                float step = motion[axis];
                var from = Box;
                foreach (var b in solids)
                {
                    if (!Enumerable.Range(0, 3).All(i => i == axis || (from.min[i] < b.max[i] - skin && from.max[i] > b.min[i] + skin))) continue;
                    if (step > 0 && b.min[axis] >= from.max[axis] - skin) step = MathF.Min(step, MathF.Max(0, b.min[axis] - from.max[axis]));
                    if (step < 0 && b.max[axis] <= from.min[axis] + skin) step = MathF.Max(step, MathF.Min(0, b.max[axis] - from.min[axis]));
                }
                transform.position += new Vector3(axis == 0 ? step : 0, axis == 1 ? step : 0, axis == 2 ? step : 0);
            }
        }
    }

    public class ControllerColliderHit
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider.transform;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;

        // The contact is the point of the other's box nearest this one's centre.
        internal Collision(Collider other, Collider self)
        {
            gameObject = other.gameObject;
            contacts = new[] { new ContactPoint { point = other.Box.Closest(self.Box.center) } };
        }
    }

    public static class Physics
    {
        internal static List<Collider> Colliders(IEnumerable<GameObject> among) =>
            among.Where(o => o && o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();

        internal static bool Overlap(Box a, Box b) =>
            a.min.x < b.max.x && a.max.x > b.min.x && a.min.y < b.max.y && a.max.y > b.min.y && a.min.z < b.max.z && a.max.z > b.min.z;

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) =>
            Raycast(origin, direction, out _, maxDistance, ~0);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask) =>
            Raycast(origin, direction, out _, maxDistance, layerMask);

        // The nearest box whose surface the ray meets within maxDistance; a box that holds the origin is not hit.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            var d = direction.normalized;
            foreach (var c in Colliders(Engine.objects))
            {
                var box = c.Box;
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || box.Holds(origin)) continue;
                float enter = 0, exit = maxDistance;
                for (int i = 0; i < 3 && enter <= exit; i++)
                {
                    if (MathF.Abs(d[i]) < 1e-7f)
                    {
                        if (origin[i] < box.min[i] || origin[i] > box.max[i]) exit = -1;
                        continue;
                    }
                    float a = (box.min[i] - origin[i]) / d[i], b = (box.max[i] - origin[i]) / d[i];
                    enter = MathF.Max(enter, MathF.Min(a, b));
                    exit = MathF.Min(exit, MathF.Max(a, b));
                }
                if (enter <= exit && (hit.collider == null || enter < hit.distance))
                    hit = new RaycastHit { collider = c, point = origin + d * enter, distance = enter };
            }
            return hit.collider != null;
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) =>
            Colliders(Engine.objects).Where(c => (layerMask & (1 << c.gameObject.layer)) != 0
                && Vector3.Distance(c.Box.Closest(position), position) <= radius).ToArray();
    }

    public struct Bounds
    {
        public Vector3 min, max;
    }

    public class Mesh : Object
    {
        Vector3[] points = new Vector3[0];

        public Vector3[] vertices { get => (Vector3[])points.Clone(); set => points = (Vector3[])value.Clone(); }
        public Bounds bounds { get; private set; }

        // No renderer, so there are no normals to compute.
        public void RecalculateNormals() { }

        public void RecalculateBounds()
        {
            if (points.Length == 0) { bounds = default; return; }
            bounds = new Bounds
            {
                min = new Vector3(points.Min(p => p.x), points.Min(p => p.y), points.Min(p => p.z)),
                max = new Vector3(points.Max(p => p.x), points.Max(p => p.y), points.Max(p => p.z)),
            };
        }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
        bool ownMesh;

        // On first read this filter gets its own copy, so other objects are not deformed.
        public Mesh mesh
        {
            get
            {
                if (!ownMesh)
                {
                    sharedMesh = new Mesh { name = sharedMesh?.name + " Instance", vertices = sharedMesh?.vertices ?? new Vector3[0] };
                    ownMesh = true;
                }
                return sharedMesh;
            }
        }
    }
}
