// Stand-in for the Unity engine's Rect, Bounds, Ray, Plane and GeometryUtility (UnityEngine); not the engine.
using System;
using System.Globalization;

namespace UnityEngine
{
    [Serializable]
    public struct Rect
    {
        private float m_x, m_y, m_w, m_h;

        public Rect(float x, float y, float width, float height) { m_x = x; m_y = y; m_w = width; m_h = height; }

        public float x { get { return m_x; } set { m_x = value; } }
        public float y { get { return m_y; } set { m_y = value; } }
        public float width { get { return m_w; } set { m_w = value; } }
        public float height { get { return m_h; } set { m_h = value; } }

        public float xMin { get { return m_x; } set { float oldMax = xMax; m_x = value; m_w = oldMax - m_x; } }
        public float yMin { get { return m_y; } set { float oldMax = yMax; m_y = value; m_h = oldMax - m_y; } }
        public float xMax { get { return m_x + m_w; } set { m_w = value - m_x; } }
        public float yMax { get { return m_y + m_h; } set { m_h = value - m_y; } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", x, y, width, height);
        }
    }

    [Serializable]
    public struct Bounds
    {
        private Vector3 m_Center;
        private Vector3 m_Extents;

        public Bounds(Vector3 center, Vector3 size) { m_Center = center; m_Extents = size * 0.5f; }

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 extents { get { return m_Extents; } set { m_Extents = value; } }
        public Vector3 size { get { return m_Extents * 2f; } set { m_Extents = value * 0.5f; } }
        public Vector3 min { get { return m_Center - m_Extents; } set { SetMinMax(value, max); } }
        public Vector3 max { get { return m_Center + m_Extents; } set { SetMinMax(min, value); } }

        internal void SetMinMax(Vector3 mn, Vector3 mx)
        {
            m_Extents = (mx - mn) * 0.5f;
            m_Center = mn + m_Extents;
        }

        internal void Encapsulate(Vector3 p)
        {
            var mn = min; var mx = max;
            SetMinMax(new Vector3(Math.Min(mn.x, p.x), Math.Min(mn.y, p.y), Math.Min(mn.z, p.z)),
                      new Vector3(Math.Max(mx.x, p.x), Math.Max(mx.y, p.y), Math.Max(mx.z, p.z)));
        }

        // Slab test. The distance is along the ray's (normalised) direction; negative when the
        // origin is inside the box.
        public bool IntersectRay(Ray ray, out float distance)
        {
            var o = ray.origin; var d = ray.direction;
            var mn = min; var mx = max;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-12f)
                {
                    if (o[i] < mn[i] || o[i] > mx[i]) { distance = 0f; return false; }
                    continue;
                }
                float t1 = (mn[i] - o[i]) / d[i];
                float t2 = (mx[i] - o[i]) / d[i];
                if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
                if (t1 > tmin) tmin = t1;
                if (t2 < tmax) tmax = t2;
            }
            if (tmax < tmin || tmax < 0f) { distance = 0f; return false; }
            distance = tmin >= 0f ? tmin : -tmax;
            return true;
        }

        public override string ToString()
        {
            return string.Format("Center: {0}, Extents: {1}", m_Center, m_Extents);
        }
    }

    [Serializable]
    public struct Ray
    {
        private Vector3 m_Origin;
        private Vector3 m_Direction;

        public Ray(Vector3 origin, Vector3 direction) { m_Origin = origin; m_Direction = direction.normalized; }

        public Vector3 origin { get { return m_Origin; } set { m_Origin = value; } }
        public Vector3 direction { get { return m_Direction; } set { m_Direction = value.normalized; } }

        public Vector3 GetPoint(float distance) { return m_Origin + m_Direction * distance; }

        public override string ToString() { return string.Format("Origin: {0}, Dir: {1}", m_Origin, m_Direction); }
    }

    [Serializable]
    public struct Plane
    {
        private Vector3 m_Normal;
        private float m_Distance;

        internal Plane(Vector3 inNormal, Vector3 inPoint)
        {
            m_Normal = inNormal.normalized;
            m_Distance = -Vector3.Dot(m_Normal, inPoint);
        }

        // True when the point is on the side the normal points to.
        public bool GetSide(Vector3 point) { return Vector3.Dot(m_Normal, point) + m_Distance > 0f; }
    }

    public static class GeometryUtility
    {
        // The six planes of the camera's view frustum (left, right, bottom, top, near, far), normals inwards.
        public static Plane[] CalculateFrustumPlanes(Camera camera)
        {
            var t = camera.transform;
            var pos = t.position;
            var rot = t.rotation;
            var fwd = rot * Vector3.forward;
            var up = rot * Vector3.up;
            var right = rot * Vector3.right;
            float halfV = camera.fieldOfView * 0.5f * Mathf.Deg2Rad;
            float tanV = (float)Math.Tan(halfV);
            float tanH = tanV * camera.aspect;
            var lDir = (fwd - right * tanH).normalized;
            var rDir = (fwd + right * tanH).normalized;
            var bDir = (fwd - up * tanV).normalized;
            var tDir = (fwd + up * tanV).normalized;
            return new[]
            {
                new Plane(Vector3.Cross(up, lDir), pos),
                new Plane(Vector3.Cross(rDir, up), pos),
                new Plane(Vector3.Cross(bDir, right), pos),
                new Plane(Vector3.Cross(right, tDir), pos),
                new Plane(fwd, pos + fwd * camera.nearClipPlane),
                new Plane(-fwd, pos + fwd * camera.farClipPlane),
            };
        }
    }
}
