// Stand-in for the Unity engine's rendering classes: Camera, Renderer, MeshRenderer,
// SkinnedMeshRenderer, Material, Shader, Texture, Font, Mesh, MeshFilter, CombineInstance and
// RenderSettings (UnityEngine); not the engine. Plain holders: nothing is drawn. A Mesh keeps what
// is assigned to it; a camera projects with a 60 degree perspective onto the 1280x720 screen.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        internal float fieldOfView = 60f;
        internal float nearClipPlane = 0.3f;
        private float m_farClipPlane = 1000f;

        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public float farClipPlane { get { return m_farClipPlane; } set { m_farClipPlane = value; } }

        internal float aspect { get { return (float)Screen.width / Screen.height; } }

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (var c in Engine.FindActive<Camera>())
                    if (c.gameObject.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        public static Camera mainCamera { get { return main; } }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float tanV = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float tanH = tanV * aspect;
            float nx = position.x / Screen.width * 2f - 1f;
            float ny = position.y / Screen.height * 2f - 1f;
            var local = new Vector3(nx * tanH, ny * tanV, 1f);
            var t = transform;
            var dir = t.rotation * local;
            return new Ray(t.position + dir * nearClipPlane, dir);
        }

        // Screen pixels and the distance in front of the camera; a point in the camera's own
        // plane maps to the screen's centre.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var t = transform;
            var local = Quaternion.Inverse(t.rotation) * (position - t.position);
            if (Math.Abs(local.z) < 1e-5f) return new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, local.z);
            float tanV = (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float tanH = tanV * aspect;
            float nx = local.x / (local.z * tanH);
            float ny = local.y / (local.z * tanV);
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
        }
    }

    public class Renderer : Component
    {
        [SerializeField] private Material[] m_materials = new Material[0];
        private bool m_instanced;

        public bool enabled { get; set; } = true;

        public Material sharedMaterial
        {
            get { return m_materials.Length > 0 ? m_materials[0] : null; }
            set
            {
                m_materials = new[] { value };
                m_instanced = false;
            }
        }

        public Material[] sharedMaterials
        {
            get { return (Material[])m_materials.Clone(); }
            set
            {
                m_materials = value == null ? new Material[0] : (Material[])value.Clone();
                m_instanced = false;
            }
        }

        // The renderer's own copy of its first material, made on first use.
        public Material material
        {
            get
            {
                if (!m_instanced)
                {
                    var shared = sharedMaterial;
                    var own = shared != null ? new Material(shared) : new Material();
                    if (m_materials.Length == 0) m_materials = new[] { own };
                    else m_materials[0] = own;
                    m_instanced = true;
                }
                return m_materials[0];
            }
            set
            {
                sharedMaterial = value;
                m_instanced = true;
            }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
        public Mesh sharedMesh { get; set; }
    }

    public class Shader : Object
    {
        internal Shader() { }
    }

    public class Texture : Object
    {
        /// <summary>
        /// Every texture here reports 256 by 256 unless internal code sets another size, while
        /// Unity gives the image's own dimensions.
        /// </summary>
        private int m_width = 256;
        private int m_height = 256;

        internal Texture() { }

        public int width { get { return m_width; } internal set { m_width = value; } }
        public int height { get { return m_height; } internal set { m_height = value; } }
    }

    public class Font : Object
    {
        internal Font() { }
    }

    public class Material : Object
    {
        // A blank material (a placeholder): white, with a blank texture.
        internal Material() { mainTexture = new Texture { name = "blank" }; }

        public Material(Material source) : this()
        {
            if (source == null) return;
            name = source.name;
            color = source.color;
            mainTexture = source.mainTexture;
            mainTextureOffset = source.mainTextureOffset;
            mainTextureScale = source.mainTextureScale;
            shader = source.shader;
        }

        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public Vector2 mainTextureOffset { get; set; }
        public Vector2 mainTextureScale { get; set; } = new Vector2(1f, 1f);
        public Shader shader { get; set; }
    }

    public sealed class Mesh : Object
    {
        private Vector3[] m_vertices = new Vector3[0];
        private Vector2[] m_uv = new Vector2[0];
        private Color32[] m_colors32 = new Color32[0];
        private List<int[]> m_triangles = new List<int[]> { new int[0] };

        public Mesh() { }

        public Vector3[] vertices { get { return (Vector3[])m_vertices.Clone(); } set { m_vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
        public Vector2[] uv { get { return (Vector2[])m_uv.Clone(); } set { m_uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }
        public Color32[] colors32 { get { return (Color32[])m_colors32.Clone(); } set { m_colors32 = value == null ? new Color32[0] : (Color32[])value.Clone(); } }
        public int vertexCount { get { return m_vertices.Length; } }

        public int subMeshCount
        {
            get { return m_triangles.Count; }
            set
            {
                int n = Math.Max(1, value);
                while (m_triangles.Count < n) m_triangles.Add(new int[0]);
                while (m_triangles.Count > n) m_triangles.RemoveAt(m_triangles.Count - 1);
            }
        }

        public int[] GetTriangles(int submesh) { return (int[])m_triangles[submesh].Clone(); }

        /// <summary>
        /// An index past the last submesh grows subMeshCount to fit here, and the indices are not
        /// checked against the vertex count or for whole triangles; Unity instead reports an error
        /// for an out-of-range submesh, for a count that is not a multiple of three or for indices
        /// that point past the vertices.
        /// </summary>
        public void SetTriangles(int[] triangles, int submesh)
        {
            if (submesh >= m_triangles.Count) subMeshCount = submesh + 1;
            m_triangles[submesh] = triangles == null ? new int[0] : (int[])triangles.Clone();
        }

        public void Clear()
        {
            m_vertices = new Vector3[0];
            m_uv = new Vector2[0];
            m_colors32 = new Color32[0];
            m_triangles = new List<int[]> { new int[0] };
        }

        // Joins the meshes, their vertices moved by each instance's matrix.
        public void CombineMeshes(CombineInstance[] combine, bool mergeSubMeshes, bool useMatrices)
        {
            var verts = new List<Vector3>();
            var uvs = new List<Vector2>();
            var colors = new List<Color32>();
            var subs = new List<List<int>>();
            foreach (var ci in combine)
            {
                var m = ci.mesh;
                if (m == null) continue;
                int offset = verts.Count;
                foreach (var v in m.m_vertices) verts.Add(useMatrices ? ci.transform.MultiplyPoint3x4(v) : v);
                uvs.AddRange(m.m_uv.Length == m.m_vertices.Length ? m.m_uv : new Vector2[m.m_vertices.Length]);
                colors.AddRange(m.m_colors32.Length == m.m_vertices.Length ? m.m_colors32 : new Color32[m.m_vertices.Length]);
                // Every submesh of each mesh is taken here, and CombineInstance has no
                // subMeshIndex; Unity takes from each instance only the submesh that its
                // subMeshIndex names.
                for (int s = 0; s < m.m_triangles.Count; s++)
                {
                    List<int> target;
                    if (mergeSubMeshes)
                    {
                        if (subs.Count == 0) subs.Add(new List<int>());
                        target = subs[0];
                    }
                    else
                    {
                        target = new List<int>();
                        subs.Add(target);
                    }
                    foreach (var i in m.m_triangles[s]) target.Add(i + offset);
                }
            }
            m_vertices = verts.ToArray();
            m_uv = uvs.ToArray();
            m_colors32 = colors.ToArray();
            m_triangles = new List<int[]>();
            foreach (var s in subs) m_triangles.Add(s.ToArray());
            if (m_triangles.Count == 0) m_triangles.Add(new int[0]);
        }
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public sealed class MeshFilter : Component
    {
        [SerializeField] private Mesh m_mesh;

        public Mesh sharedMesh { get { return m_mesh; } set { m_mesh = value; } }

        public Mesh mesh
        {
            // The getter hands back the assigned mesh itself and makes a new one only when none is
            // set; Unity's mesh getter instead duplicates an assigned shared mesh on first access,
            // so edits made through it here reach every holder of that mesh.
            get
            {
                if (m_mesh == null) m_mesh = new Mesh();
                return m_mesh;
            }
            set { m_mesh = value; }
        }
    }

    public static class RenderSettings
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = Color.gray;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
    }
}
