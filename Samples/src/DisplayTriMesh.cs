using System;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;

namespace Samples
{
    /// <summary>
    /// Renders an arbitrary triangle mesh straight from flat float arrays. No scaling is applied,
    /// so positions are used exactly as given.
    /// </summary>
    public class DisplayTriMesh : DisplayGeometry
    {
        /// <summary>
        /// Constructs a tri mesh for visualization given vertices, indices, and normals.
        /// </summary>
        /// <param name="device">Graphics device to allocate vertex/index buffers</param>
        /// <param name="vertices">Vertex positions {x, y, z} from ODE data</param>
        /// <param name="indices">Index buffer data from ODE data</param>
        /// <param name="normals">Vertex normal data from ODE data</param>
        public DisplayTriMesh(GraphicsDevice device, Color color, float[] vertices, uint[] indices, float[] normals)
            : this(device, color, Matrix.Identity, vertices, indices, normals)
        { }

        /// <summary>
        /// Constructs a tri mesh for visualization given vertices, indices, and normals, and an offset+rotation for the entire mesh.
        /// </summary>
        /// <param name="device">Graphics device to allocate vertex/index buffers</param>
        /// <param name="vertices">Vertex positions {x, y, z} from ODE data</param>
        /// <param name="indices">Index buffer data from ODE data</param>
        /// <param name="normals">Vertex normal data from ODE data</param>
        public DisplayTriMesh(GraphicsDevice device, Color color, Matrix transform, float[] vertices, uint[] indices, float[] normals)
            : base(device, color, transform)
        {
            // The vertices array holds packed x, y, z triples, so its length must be a multiple of
            // 3. For example, 9 floats give 3 vertices.
            VertexPositionNormalColor[] Verts = new VertexPositionNormalColor[vertices.Length / 3];

            int index = 0;
            // The normals array is read with the same index as vertices, so it must hold at least
            // as many floats, one triple per vertex.
            for (int i = 0; i < vertices.Length; i += 3)
            {
                Verts[index].Color = Color;
                Verts[index].Normal = new Vector3(normals[i], normals[i + 1], normals[i + 2]);
                Verts[index].Position = new Vector3(vertices[i], vertices[i + 1], vertices[i + 2]);

                index++;
            }

            // The indices are uint, 4 bytes each, so the size is the index count times 4, matching
            // the 32-bit element size.
            IB = new IndexBuffer(device, indices.Length * sizeof(uint), BufferUsage.WriteOnly, IndexElementSize.ThirtyTwoBits);
            // Each index must be below Verts.Length to address a vertex in the buffer.
            IB.SetData(indices);

            VB = new VertexBuffer(device, Verts.Length * VertexPositionNormalColor.SizeInBytes, BufferUsage.WriteOnly);
            VB.SetData(Verts);

            // The indices are taken as a triangle list, so 12 indices give 4 faces.
            NumFace = indices.Length / 3;
            NumVertex = Verts.Length;
        }
    }
}
