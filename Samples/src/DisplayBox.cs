/*
 * Builds a solid-colored box mesh for display by scaling the shared BoxVertices template to the
 * requested extents. It then uploads the scaled vertices and the shared BoxIndices into write-only
 * GPU buffers on the base geometry. The shorter constructor forwards with an identity transform.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace Samples
{
    public class DisplayBox : DisplayGeometry
    {
        public Vector3 Extents { get; private set; }

        public DisplayBox(GraphicsDevice device, Color color, Vector3 extents)
            : this(device, color, Matrix.Identity, extents)
        { }

        public DisplayBox(GraphicsDevice device, Color color, Matrix transform, Vector3 extents)
            : base(device, color, transform)
        {
            Extents = extents;

            // Make local transform for body coord offset and scale
            Matrix t = Matrix.CreateScale(extents / 2f);

            // Make vertex data, scaled and offset as necessary
            VertexPositionNormalColor[] Verts = new VertexPositionNormalColor[BoxVertices.Length];
            // Each template position is scaled by half the extents on each axis, so extents (4, 2,
            // 6) give scale (2, 1, 3) and a template point (1, 1, 1) lands at (2, 1, 3); normals
            // are copied unchanged.
            for (int i = 0; i < Verts.Length; i++)
            {
                Verts[i].Color = Color;
                Verts[i].Normal = BoxVertices[i].Normal;
                Verts[i].Position = Vector3.Transform(BoxVertices[i].Position, t);
            }

            // Create and fill index/vertex buffers
            IB = new IndexBuffer(device, BoxIndices.Length * sizeof(int), BufferUsage.WriteOnly, IndexElementSize.ThirtyTwoBits);
            IB.SetData<int>(BoxIndices);

            VB = new VertexBuffer(device, Verts.Length * VertexPositionNormalColor.SizeInBytes, BufferUsage.WriteOnly);
            VB.SetData<VertexPositionNormalColor>(Verts);

            // Three indices make one triangle, so the face count is the index count divided by
            // three.
            NumFace = BoxIndices.Length / 3;
            NumVertex = Verts.Length;
        }
    }
}
