using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Samples
{
    /// <summary>
    /// The unit shapes that the display classes scale: a box spanning -1..1, a sphere of radius
    /// 0.5 and a cylinder of radius 0.5 and height 1 along Y, all centred on the origin. Front
    /// faces are wound clockwise, as the default cull mode expects.
    /// </summary>
    public abstract partial class DisplayGeometry
    {
        const int Slices = 16;
        const int Stacks = 8;

        static DisplayGeometry()
        {
            var verts = new List<VertexPositionNormalColor>();
            var indices = new List<int>();
            // Box: four vertices a face, with the face normal.
            for (int axis = 0; axis < 3; axis++)
            {
                for (int sign = -1; sign <= 1; sign += 2)
                {
                    Vector3 n = Axis(axis) * sign;
                    Vector3 u = Axis((axis + 1) % 3);
                    Vector3 v = Axis((axis + 2) % 3);
                    int first = verts.Count;
                    foreach (Vector2 c in new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1) })
                        Add(verts, n + u * c.X + v * c.Y, n);
                    Quad(verts, indices, first, first + 1, first + 2, first + 3);
                }
            }
            BoxVertices = verts.ToArray();
            BoxIndices = indices.ToArray();

            // Sphere: rings of vertices from pole to pole; the normal is the direction from the centre.
            verts.Clear();
            indices.Clear();
            for (int i = 0; i <= Stacks; i++)
            {
                float phi = MathHelper.Pi * i / Stacks;
                for (int j = 0; j <= Slices; j++)
                {
                    float theta = MathHelper.TwoPi * j / Slices;
                    Vector3 n = new Vector3((float)(Math.Sin(phi) * Math.Cos(theta)), (float)Math.Cos(phi), (float)(Math.Sin(phi) * Math.Sin(theta)));
                    Add(verts, n * 0.5f, n);
                }
            }
            for (int i = 0; i < Stacks; i++)
                for (int j = 0; j < Slices; j++)
                {
                    int a = i * (Slices + 1) + j;
                    int b = a + Slices + 1;
                    Quad(verts, indices, a, a + 1, b + 1, b);
                }
            SphereVertices = verts.ToArray();
            SphereIndices = indices.ToArray();

            // Cylinder: the side with outward normals, then a cap at each end around its centre.
            verts.Clear();
            indices.Clear();
            for (int j = 0; j <= Slices; j++)
            {
                float theta = MathHelper.TwoPi * j / Slices;
                Vector3 n = new Vector3((float)Math.Cos(theta), 0, (float)Math.Sin(theta));
                Add(verts, n * 0.5f + Vector3.Up * 0.5f, n);
                Add(verts, n * 0.5f - Vector3.Up * 0.5f, n);
            }
            for (int j = 0; j < Slices; j++)
                Quad(verts, indices, 2 * j, 2 * j + 1, 2 * j + 3, 2 * j + 2);
            for (int sign = -1; sign <= 1; sign += 2)
            {
                Vector3 n = Vector3.Up * sign;
                int centre = verts.Count;
                Add(verts, n * 0.5f, n);
                for (int j = 0; j <= Slices; j++)
                {
                    float theta = MathHelper.TwoPi * j / Slices;
                    Add(verts, new Vector3((float)Math.Cos(theta) * 0.5f, sign * 0.5f, (float)Math.Sin(theta) * 0.5f), n);
                }
                for (int j = 0; j < Slices; j++)
                    Triangle(verts, indices, centre, centre + 1 + j, centre + 2 + j);
            }
            CylinderVertices = verts.ToArray();
            CylinderIndices = indices.ToArray();
        }

        static Vector3 Axis(int i)
        {
            return new Vector3(i == 0 ? 1 : 0, i == 1 ? 1 : 0, i == 2 ? 1 : 0);
        }

        static void Add(List<VertexPositionNormalColor> verts, Vector3 position, Vector3 normal)
        {
            verts.Add(new VertexPositionNormalColor { Position = position, Normal = normal, Color = Color.White });
        }

        static void Quad(List<VertexPositionNormalColor> verts, List<int> indices, int a, int b, int c, int d)
        {
            Triangle(verts, indices, a, b, c);
            Triangle(verts, indices, a, c, d);
        }

        /// <summary>
        /// Adds the triangle wound clockwise as seen from the side its normal points to.
        /// </summary>
        static void Triangle(List<VertexPositionNormalColor> verts, List<int> indices, int a, int b, int c)
        {
            Vector3 pa = verts[a].Position, pb = verts[b].Position, pc = verts[c].Position;
            Vector3 facing = Vector3.Cross(pb - pa, pc - pa);
            Vector3 normal = verts[a].Normal + verts[b].Normal + verts[c].Normal;
            if (Vector3.Dot(facing, normal) > 0)
                indices.AddRange(new[] { a, c, b });
            else
                indices.AddRange(new[] { a, b, c });
        }
    }
}
