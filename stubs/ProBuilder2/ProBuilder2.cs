// Replacement for ProBuilder's ProBuilder2.Common: the shapes, faces and vertex colours that the
// game's scripts call. There is no renderer, so materials and handing the mesh over do nothing.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ProBuilder2.Common
{
    public enum Axis { Right, Left, Up, Down, Forward, Backward }

    public static class pb_Constant
    {
        public static Material DefaultMaterial = new Material();
    }

    public class pb_IntArray
    {
        public int[] array;
    }

    /// <summary>A quad of four own vertices, from first on.</summary>
    public class pb_Face
    {
        public int[] distinctIndices;
        public pb_Face(int first) => distinctIndices = new[] { first, first + 1, first + 2, first + 3 };
    }

    public class pb_Object : MonoBehaviour
    {
        public Vector3[] vertices;
        public pb_Face[] faces;
        public Color[] colors;

        /// <summary>The vertex indices grouped by position.</summary>
        public pb_IntArray[] sharedIndices;

        internal void Build(List<Vector3> quads)
        {
            vertices = quads.ToArray();
            faces = Enumerable.Range(0, vertices.Length / 4).Select(i => new pb_Face(i * 4)).ToArray();
            colors = Enumerable.Repeat(Color.white, vertices.Length).ToArray();
            sharedIndices = Enumerable.Range(0, vertices.Length).GroupBy(i => vertices[i])
                .Select(g => new pb_IntArray { array = g.ToArray() }).ToArray();
        }

        public void SetFaceColor(pb_Face face, Color color)
        {
            foreach (var i in face.distinctIndices) colors[i] = color;
        }

        public void SetColors(Color[] newColors) => colors = newColors;
        public void SetFaceMaterial(pb_Face[] faces, Material material) { }
        /// <summary>
        /// Colour changes stay only in the colors array here, where ProBuilder's ToMesh and
        /// RefreshColors would copy them into the Unity mesh.
        /// </summary>
        public void ToMesh() { }
        public void Refresh() { }
        public void RefreshColors() { }
    }

    public static class pb_ShapeGenerator
    {
        static readonly (int, int)[] corners = { (0, 0), (1, 0), (0, 1), (1, 1) };

        /// <summary>Six quads about the origin, 24 vertices.</summary>
        public static pb_Object CubeGenerator(Vector3 size)
        {
            var quads = new List<Vector3>();
            for (int axis = 0; axis < 3; axis++)
                for (int side = -1; side <= 1; side += 2)
                    foreach (var (u, v) in corners)
                    {
                        var p = new float[3];
                        p[axis] = side;
                        p[(axis + 1) % 3] = u * 2 - 1;
                        p[(axis + 2) % 3] = v * 2 - 1;
                        quads.Add(new Vector3(p[0] * size.x, p[1] * size.y, p[2] * size.z) / 2);
                    }
            return Make("Cube", quads);
        }

        /// <summary>A width by height grid of widthCuts by heightCuts quads about the origin, facing axis.</summary>
        public static pb_Object PlaneGenerator(float width, float height, int widthCuts, int heightCuts, Axis axis, bool smooth)
        {
            // The smooth argument is ignored here; in ProBuilder it decides whether the plane's
            // faces share a smoothing group.
            var quads = new List<Vector3>();
            for (int i = 0; i < widthCuts; i++)
                for (int j = 0; j < heightCuts; j++)
                    foreach (var (u, v) in corners)
                    {
                        float a = width * ((i + u) / (float)widthCuts - .5f), b = height * ((j + v) / (float)heightCuts - .5f);
                        quads.Add(axis == Axis.Up || axis == Axis.Down ? new Vector3(a, 0, b)
                            : axis == Axis.Forward || axis == Axis.Backward ? new Vector3(a, b, 0) : new Vector3(0, a, b));
                    }
            return Make("Plane", quads);
        }

        static pb_Object Make(string name, List<Vector3> quads)
        {
            var pb = new GameObject(name).AddComponent<pb_Object>();
            pb.Build(quads);
            return pb;
        }
    }
}
