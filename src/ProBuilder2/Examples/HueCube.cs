using UnityEngine;
using ProBuilder2.Common;
using Assets.Scripts.Recipies.MenuRecipie;

namespace ProBuilder2.Examples
{
    public class HueCube : MonoBehaviour
    {
        pb_Object pb;

        void Start()
        {
            // create a cube through the ProBuilder shape generator
            pb = pb_ShapeGenerator.CubeGenerator(Vector3.one);

            // a 6 sided cube mesh (pb_Object) has 24 vertices, because each face has 4 unique
            // vertices.  ProBuilder holds the vertices that share a position together in groups
            // (sharedIndices), so each group gets one color.
            // 
            // Give every group its own hue, spread evenly around the color wheel.

            int total = pb.sharedIndices.Length;

            // one color per group
            Color[] hues = new Color[total];

            // Hues run from 0 up to just under 360 degrees, so no two groups share one. With 8
            // groups they are 0, 45, 90 and so on up to 315.
            for (int x = 0; x < total; x++)
                hues[x] = HSVtoRGB((float)x / total * 360f, 1f, 1f);

            // resulting color buffer
            Color[] color_buffer = pb.colors;

            // Every vertex index in a shared group gets that group's hue, so vertices at one
            // position never show different colours.
            for (int x = 0; x < pb.sharedIndices.Length; x++)
            {
                foreach (int i in pb.sharedIndices[x].array)
                    color_buffer[i] = hues[x];
            }

            // apply colors
            pb.SetColors(color_buffer);

            // refresh the pb_Object draws process (recalculates normals, etc)
            pb.Refresh();
        }
        
        /// <summary>
        /// Takes h in degrees and s, v in 0..1, and returns an opaque colour.
        /// </summary>
        static Color HSVtoRGB(float h, float s, float v)
        {
            // Zero saturation means grey, whatever the hue.
            if (s == 0)
                return new Color(v, v, v, 1);

            // Hue below 360 gives sectors 0 to 5. Any sector from 5 up falls to the default case.
            h /= 60;// sector 0 to 5
            float f, p, q, t,
            i = (int)Mathf.Floor(h);

            // Example: h = 90 gives 1.5, so sector 1 with f = 0.5.
            f = h - i;// fractional part of h
            p = v * (1 - s);
            q = v * (1 - s * f);
            t = v * (1 - s * (1 - f));
            switch ((int)i)
            {
                case 0:
                    return new Color(v, t, p, 1);

                case 1:
                    return new Color(q, v, p, 1);

                case 2:
                    return new Color(p, v, t, 1);

                case 3:
                    return new Color(p, q, v, 1);

                case 4:
                    return new Color(t, p, v, 1);

                default:
                    return new Color(v, p, q, 1);
            }
        }
    }
    
}
