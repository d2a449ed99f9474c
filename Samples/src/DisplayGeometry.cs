/*
 * Renders one shape from a vertex buffer and index buffer with a BasicEffect, applying its own
 * world matrix, diffuse color and optional transparency. The buffers, vertex count and face count
 * are protected, so derived classes must fill them before Draw is called. Static vertex and index
 * arrays sit beside them, shared by every instance. Dispose releases both buffers.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Samples
{
    public abstract partial class DisplayGeometry : IDisposable
    {
        public GraphicsDevice Device { get; private set; }
        public Color Color { get; set; }
        public Matrix Transform { get; set; }
        public float Alpha { get; set; }
        public int NumFace { get; protected set; }
        public int NumVertex { get; protected set; }

        /// <summary>
        /// Static, so one copy of each array is shared by all instances.
        /// </summary>
        protected static int[] BoxIndices;
        protected static VertexPositionNormalColor[] BoxVertices;
        protected static int[] CapsuleIndices;
        protected static VertexPositionNormalColor[] CapsuleVertices;
        protected static int[] ConeIndices;
        protected static VertexPositionNormalColor[] ConeVertices;
        protected static int[] CylinderIndices;
        protected static VertexPositionNormalColor[] CylinderVertices;
        protected static int[] SphereIndices;
        protected static VertexPositionNormalColor[] SphereVertices;

        protected VertexBuffer VB;
        protected IndexBuffer IB;

        protected DisplayGeometry(GraphicsDevice device, Color color, Matrix transform)
        {
            Device = device;
            // Alpha starts at 1, so Draw takes the opaque path until a caller lowers it.
            Alpha = 1;
            Color = color;
            Transform = transform;
        }

        public void Draw(BasicEffect effect)
        {
            effect.World = Transform;
            effect.GraphicsDevice.Vertices[0].SetSource(VB, 0, VertexPositionNormalColor.SizeInBytes);
            effect.GraphicsDevice.Indices = IB;
            effect.DiffuseColor = Color.ToVector3();

            // Blending is switched on only for partial transparency: with Alpha 0.5 the result is
            // half this shape's color plus half what was already drawn.
            if (Alpha < 1)
            {
                effect.Alpha = Alpha;
                effect.GraphicsDevice.RenderState.AlphaBlendEnable = true;
                effect.GraphicsDevice.RenderState.SourceBlend = Blend.SourceAlpha;
                effect.GraphicsDevice.RenderState.DestinationBlend = Blend.InverseSourceAlpha;
            }

            effect.CurrentTechnique.Passes[0].Begin();

            // Draws NumFace triangles from index 0, so NumVertex and NumFace must match the
            // contents of VB and IB.
            effect.GraphicsDevice.DrawIndexedPrimitives(PrimitiveType.TriangleList, 0, 0, NumVertex, 0, NumFace);

            effect.CurrentTechnique.Passes[0].End();

            // Turns blending back off so that later opaque draws on the same device are not
            // blended.
            if (Alpha < 1)
                effect.GraphicsDevice.RenderState.AlphaBlendEnable = false;
        }


        public virtual void Dispose()
        {
            if (VB != null)
                VB.Dispose();

            // Setting the field to null means a second Dispose call skips disposing it again.
            VB = null;

            if (IB != null)
                IB.Dispose();

            IB = null;

            Device = null;
        }

    }

}
