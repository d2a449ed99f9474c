/*
 * Builds a solid-colored cylinder mesh by scaling the shared CylinderVertices template, then fills
 * write-only index and vertex buffers on the base geometry from the scaled vertices and
 * CylinderIndices. The shorter constructor forwards with an identity transform, and Radius and
 * Length keep the requested sizes.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Samples
{
    public class DisplayCylinder : DisplayGeometry
    {
        public float Radius { get; private set; }

        public float Length { get; private set; }

        public DisplayCylinder(GraphicsDevice device, Color color, float radius, float length)
            : this(device, color, Matrix.Identity, radius, length)
        { }

        public DisplayCylinder(GraphicsDevice device, Color color, Matrix transform, float radius, float length)
            : base(device, color, transform)
        {
            Radius = radius;
            Length = length;

            // Make local transform for body coord offset and scale
            Matrix t = Matrix.CreateScale(radius * 2f, length, radius * 2f);

            // Make vertex data, scaled and offset as necessary
            VertexPositionNormalColor[] Verts = new VertexPositionNormalColor[CylinderVertices.Length];
            // Radius is doubled on x and z while length scales y directly, so radius 0.5 and
            // length 3 give scale (1, 3, 1); normals are copied unchanged from the template.
            for (int i = 0; i < Verts.Length; i++)
            {
                Verts[i].Color = Color;
                Verts[i].Normal = CylinderVertices[i].Normal;
                Verts[i].Position = Vector3.Transform(CylinderVertices[i].Position, t);
            }

            // Create and fill index/vertex buffers
            IB = new IndexBuffer(device, CylinderIndices.Length * sizeof(int), BufferUsage.WriteOnly, IndexElementSize.ThirtyTwoBits);
            IB.SetData<int>(CylinderIndices);

            VB = new VertexBuffer(device, Verts.Length * VertexPositionNormalColor.SizeInBytes, BufferUsage.WriteOnly);
            VB.SetData<VertexPositionNormalColor>(Verts);

            // Three indices make one triangle, so the face count is the index count divided by
            // three.
            NumFace = CylinderIndices.Length / 3;
            NumVertex = Verts.Length;
        }
    }
}
