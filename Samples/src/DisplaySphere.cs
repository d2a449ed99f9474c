/*
 * Builds a solid-colored sphere mesh by uniformly scaling the shared SphereVertices template. It
 * then uploads the scaled vertices and SphereIndices into write-only buffers on the base geometry.
 * The shorter constructor forwards with an identity transform.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Samples
{
    public class DisplaySphere : DisplayGeometry
    {
        public float Radius { get; private set; }

        public DisplaySphere(GraphicsDevice device, Color color, float radius)
            : this(device, color, Matrix.Identity, radius)
        { }

        public DisplaySphere(GraphicsDevice device, Color color, Matrix transform, float radius)
            : base(device, color, transform)
        {
            Radius = radius;

            // Make local transform for body coord offset and scale
            Matrix t = Matrix.CreateScale(radius * 2f);

            // Make vertex data, scaled and offset as necessary
            VertexPositionNormalColor[] Verts = new VertexPositionNormalColor[SphereVertices.Length];
            // The scale is twice the radius on every axis, so radius 1.5 multiplies each template
            // position by 3.
            for (int i = 0; i < Verts.Length; i++)
            {
                Verts[i].Color = Color;

                Verts[i].Normal = SphereVertices[i].Normal;
                Verts[i].Position = Vector3.Transform(SphereVertices[i].Position, t);
            }

            // Create and fill index/vertex buffers
            IB = new IndexBuffer(device, SphereIndices.Length * sizeof(int), BufferUsage.WriteOnly, IndexElementSize.ThirtyTwoBits);
            IB.SetData<int>(SphereIndices);

            // Sizing by SphereVertices.Length matches Verts, which was allocated with that same
            // length.
            VB = new VertexBuffer(device, SphereVertices.Length * VertexPositionNormalColor.SizeInBytes, BufferUsage.WriteOnly);
            VB.SetData<VertexPositionNormalColor>(Verts);

            // The face count treats the indices as a triangle list, three per face.
            NumFace = SphereIndices.Length / 3;
            NumVertex = Verts.Length;
        }
    }
}
