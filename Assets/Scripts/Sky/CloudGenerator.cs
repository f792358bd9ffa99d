/*
 * Builds one cloud in two steps. GenerateCloud fills a size by size grid with 1s wherever the
 * distance-weighted simplex noise stays below density. RenderCloud then turns each filled cell
 * into a flat unit quad at height 0 in a MeshData.
 */
using UnityEngine;

namespace Assets.Scripts.Sky
{
    public class CloudGenerator
    {
        private static readonly Vector3[] CloudCellVertices = new[]
        {
            new Vector3(-0.5f, -0.5f, -0.5f),
            new Vector3(-0.5f, -0.5f, 0.5f),
            new Vector3(0.5f, -0.5f, 0.5f),
            new Vector3(0.5f, -0.5f, -0.5f)
        };

        public byte[][] GenerateCloud(int size, float density)
        {
            var gliph = new byte[size][];

            // The random offset moves the noise sample window, so each cloud gets a different
            // shape.
            int offset = UnityEngine.Random.Range(-10000, 10000);
            Vector2i center = new Vector2i(size / 2, size / 2);
            // This holds the squared half-size. Integer division happens first, so size 21 gives
            // 100.
            float invDist = (size / 2) * (size / 2);

            for(int z = 0; z < size; z++)
            {
                gliph[z] = new byte[size];
                
                int zOffset = z + offset;
                for (int y = 0; y < size; y++)
                {
                    int yOffset = y + offset;
                    float noiseValue = PerlinSimplexNoise.noise(zOffset / 5.0f, yOffset / 5.0f);
                    // Weighting by squared distance keeps the centre filled and thins the edges.
                    // For size 20 the centre gives 0, while corner cell (0, 0) has factor 200 /
                    // 100 * 2 = 4, so noise 0.2 becomes 0.8 and the cell stays empty at density
                    // 0.5.
                    noiseValue = Mathf.Clamp01(noiseValue * (Vector2i.DistanceSquared(center, new Vector2i(z,y)) / invDist)*2.0f);
                    if (noiseValue < density)
                        gliph[z][y] = 1;
                }
            }
            
            return gliph;
        }

        public MeshData RenderCloud(byte[][] cloud)
        {
            MeshData data = MeshData.Create();
            var ind = data.GetIndices(0);
            for(int z = 0; z < cloud.GetLength(0); z++)
            {
                for(int y = 0; y < cloud[z].Length; y++)
                {
                    if(cloud[z][y] != 0)
                    {
                        BuildUtils.AddFaceIndices(data.vertices.Count, ind);
                        BuildUtils.AddVertices(data.vertices, CloudCellVertices, new Vector3(z, 0, y));
                    }
                        
                }
            }
            return data;
        }
    }
}
