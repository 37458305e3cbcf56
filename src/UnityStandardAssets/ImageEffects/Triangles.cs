/*
 * Builds and caches static meshes for a grid effect in which each grid cell becomes one triangle.
 * The three vertices of a triangle share a position in the -1..1 range and differ only in UV, with
 * the cell's 0..1 grid coordinate stored in uv2. GetMeshes reuses the cache while the cell count
 * matches and no mesh has been destroyed. Otherwise it splits the cells into meshes of at most
 * 21666 triangles and fills each one with GetMesh; Cleanup destroys the meshes and clears the
 * cache.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    internal class Triangles
    {
        // One triangle consists of 3 vertices (with the same position but different UV coords)
        // Up to 21666 triangles (65535/3) are supported in one mesh.

        private static int currentTris = 0;

        private static Mesh[] meshes = null;

        private static bool HasMeshes()
        {
            if (meshes == null)
            {
                return false;
            }

            for (int i = 0; i < meshes.Length; ++i)
            {
                if (null == meshes[i])
                {
                    return false;
                }
            }

            return true;
        }

        private static void Cleanup()
        {
            if (meshes == null)
            {
                return;
            }

            for (int i = 0; i < meshes.Length; ++i)
            {
                if (null != meshes[i])
                {
                    Object.DestroyImmediate(meshes[i]);
                    meshes[i] = null;
                }
            }

            meshes = null;
        }

        private static Mesh[] GetMeshes(int totalWidth, int totalHeight)
        {
            if (HasMeshes() && currentTris == (totalWidth * totalHeight))
            {
                return meshes;
            }

            var maxTris = 21666;
            var totalTris = (totalWidth * totalHeight); // each cell is a tri

            currentTris = totalTris;

            // Example: a 200x150 grid gives 30000 triangles, so two meshes; the loop then builds
            // 21666 triangles at offset 0 and 8334 at offset 21666.
            var meshCount = Mathf.CeilToInt((1.0f * totalTris) / (1.0f * maxTris));

            meshes = new Mesh[meshCount];

            int i = 0;
            int m = 0;

            for (i = 0; i < totalTris; i += maxTris)
            {
                var trisLeft = totalTris - i;

                var trisForThisMesh = Mathf.FloorToInt(Mathf.Clamp(trisLeft, 0, maxTris));

                meshes[m] = GetMesh(trisForThisMesh, i, totalWidth, totalHeight);

                m++;
            }

            return meshes;
        }

        private static Mesh GetMesh(int triCount, int triOffset, int totalWidth, int totalHeight)
        {
            var mesh = new Mesh();
            // DontSave keeps these generated meshes out of saved scenes; they are destroyed
            // explicitly in Cleanup.
            mesh.hideFlags = HideFlags.DontSave;

            var v = new Vector3[triCount * 3];
            var uv = new Vector2[triCount * 3];
            var uv2 = new Vector2[triCount * 3];
            var triangles = new int[triCount * 3];

            for (var i = 0; i < triCount; i += 1)
            {
                var i3 = i * 3;
                // i32 is the global cell index across all meshes, so positions continue where the
                // previous mesh stopped.
                var i32 = triOffset + i;

                var x = Mathf.Floor((i32 % totalWidth)) / (totalWidth);
                // Example: in a 4x3 grid, cell 6 gives x = 2/4 = 0.5 and y = 1/3, and is placed at
                // (0, -0.33).
                var y = Mathf.Floor((i32 / totalWidth)) / (totalHeight);
                var p = new Vector3((x * 2.0f) - 1.0f, (y * 2.0f) - 1.0f, 1.0f);

                // same position for all vertices of a triangle
                v[i3 + 0] = p;
                v[i3 + 1] = p;
                v[i3 + 2] = p;

                uv[i3 + 0] = new Vector2(0.0f, 0.0f);
                uv[i3 + 1] = new Vector2(1.0f, 0.0f);
                uv[i3 + 2] = new Vector2(0.0f, 1.0f);

                uv2[i3 + 0] = new Vector2(x, y);
                uv2[i3 + 1] = new Vector2(x, y);
                uv2[i3 + 2] = new Vector2(x, y);

                // Indices follow vertex order one to one, because no vertex is shared between
                // triangles.
                triangles[i3 + 0] = i3 + 0;
                triangles[i3 + 1] = i3 + 1;
                triangles[i3 + 2] = i3 + 2;
            }

            mesh.vertices = v;
            mesh.triangles = triangles;
            mesh.uv = uv;
            mesh.uv2 = uv2;

            return mesh;
        }
    }
}
