// A stand-in for the Unity engine (not Unity's code): box colliders, layer masks and point tests in world space.
namespace UnityEngine
{
    /// <summary>
    /// Only enabled box colliders on active objects are tested, as axis-aligned world rectangles
    /// with edges included, and OverlapPoint returns the first hit in Host.AllObjects order.
    /// </summary>
    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public class Collider2D : Behaviour
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        internal Rect WorldRect()
        {
            Vector3 p = transform.position, s = transform.lossyScale;
            float w = Mathf.Abs(size.x * s.x), h = Mathf.Abs(size.y * s.y);
            return new Rect(p.x + offset.x * s.x - w / 2, p.y + offset.y * s.y - h / 2, w, h);
        }
    }

    internal struct Rect
    {
        public float x, y, w, h;
        public Rect(float x, float y, float w, float h) { this.x = x; this.y = y; this.w = w; this.h = h; }
        public bool Contains(Vector2 p) { return p.x >= x && p.x <= x + w && p.y >= y && p.y <= y + h; }
        public bool Overlaps(Rect o) { return x < o.x + o.w && o.x < x + w && y < o.y + o.h && o.y < y + h; }
        // 接触の余白（Unity の既定 0.01）を両側に足した箱。触れているだけでも重なりとする
        public Rect Grow(float m) { return new Rect(x - m, y - m, w + 2 * m, h + 2 * m); }
    }

    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) { return OverlapPoint(point, -1); }
        public static Collider2D OverlapPoint(Vector2 point, int layerMask)
        {
            foreach (GameObject g in Host.AllObjects())
            {
                if (!g.activeInHierarchy || ((1 << g.layer) & layerMask) == 0) continue;
                foreach (Component c in g.components)
                    if (c is BoxCollider2D b && b.enabled && b.WorldRect().Contains(point)) return b;
            }
            return null;
        }
    }
}
