// Stands in for XNA Framework 3.1 (renders no pixels): Color, GraphicsDevice, render states,
// vertex/index buffers and declarations. They keep what they are given; the device only logs
// DrawIndexedPrimitives calls for the text screen (see Game.cs), with where the shape's world
// position falls on the 800x600 screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.Graphics
{
    public struct Color
    {
        /// <summary>
        /// Only red, green and blue are kept. Unlike XNA's Color, this stub has no alpha channel.
        /// </summary>
        private readonly byte r, g, b;

        public Color(byte r, byte g, byte b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
        }

        public Vector3 ToVector3()
        {
            return new Vector3(r / 255f, g / 255f, b / 255f);
        }

        public static Color White { get { return new Color(255, 255, 255); } }
        public static Color CornflowerBlue { get { return new Color(100, 149, 237); } }
        public static Color LightGray { get { return new Color(211, 211, 211); } }
        public static Color Gray { get { return new Color(128, 128, 128); } }
        public static Color Blue { get { return new Color(0, 0, 255); } }
        public static Color Green { get { return new Color(0, 128, 0); } }
        public static Color Gold { get { return new Color(255, 215, 0); } }
    }

    public struct Viewport
    {
        public int Width { get; set; }
        public int Height { get; set; }

        public float AspectRatio
        {
            get { return Height == 0 ? 0f : (float)Width / Height; }
        }
    }

    public enum PrimitiveType { LineList = 2, TriangleList = 4 }
    public enum FillMode { WireFrame = 2, Solid = 3 }
    public enum CullMode { CullCounterClockwiseFace = 3 }
    public enum Blend { Zero = 1, One = 2, SourceAlpha = 5, InverseSourceAlpha = 6 }
    public enum BufferUsage { WriteOnly = 8 }
    public enum IndexElementSize { ThirtyTwoBits = 1 }
    public enum VertexElementFormat { Vector3 = 2, Color = 4 }
    public enum VertexElementMethod { Default = 0 }
    public enum VertexElementUsage { Position = 0, Normal = 3, Color = 10 }

    /// <summary>The 800x600 device that Game.Run creates; draws nothing.</summary>
    public class GraphicsDevice
    {
        // Lines of the current frame's text screen (filled by DrawIndexedPrimitives and
        // SpriteBatch.DrawString, printed and cleared by Game.Run).
        internal readonly List<string> FrameLog = new List<string>();
        // The BasicEffect whose Begin or pass Begin is active.
        internal BasicEffect ActiveEffect;

        private readonly Viewport viewport;
        private readonly RenderState renderState = new RenderState();
        private readonly VertexStreamCollection vertices = new VertexStreamCollection();

        internal GraphicsDevice(int width, int height)
        {
            viewport = new Viewport { Width = width, Height = height };
        }

#pragma warning disable 0067 // a stand-in device is never lost, so it is never reset
        public event EventHandler DeviceReset;
#pragma warning restore 0067

        public Viewport Viewport { get { return viewport; } }

        public RenderState RenderState { get { return renderState; } }

        public VertexDeclaration VertexDeclaration { get; set; }

        public VertexStreamCollection Vertices { get { return vertices; } }

        public IndexBuffer Indices { get; set; }

        /// <summary>
        /// Clears nothing, since nothing is rendered, whereas XNA fills the render target with the
        /// colour.
        /// </summary>
        public void Clear(Color color)
        {
        }

        public void DrawIndexedPrimitives(PrimitiveType primitiveType, int baseVertex, int minVertexIndex,
            int numVertices, int startIndex, int primitiveCount)
        {
            string what = primitiveType == PrimitiveType.TriangleList ? "triangles" : "lines";
            string line = "mesh " + primitiveCount.ToString(CultureInfo.InvariantCulture) + " " + what;
            if (ActiveEffect != null)
            {
                Matrix w = ActiveEffect.World;
                line += " at (" + Format(w.M41) + ", " + Format(w.M42) + ", " + Format(w.M43) + ")";
                // As XNA's Viewport.Project: clip = position * View * Projection, divided by its w.
                Matrix m = ActiveEffect.View * ActiveEffect.Projection;
                Vector3 clip = Vector3.Transform(new Vector3(w.M41, w.M42, w.M43), m);
                float clipW = w.M41 * m.M14 + w.M42 * m.M24 + w.M43 * m.M34 + m.M44;
                if (clipW <= 0f)
                    line += " behind the camera";
                else
                    line += " on screen (" + Format((clip.X / clipW + 1f) * 0.5f * viewport.Width) + ", " + Format((1f - clip.Y / clipW) * 0.5f * viewport.Height) + ")";
            }
            FrameLog.Add(line);
        }

        /// <summary>
        /// Draws and logs nothing, unlike DrawIndexedPrimitives here, so these calls leave no line
        /// on the text screen.
        /// </summary>
        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset,
            int primitiveCount) where T : struct
        {
        }

        internal static string Format(float value)
        {
            double rounded = Math.Round(value, 2, MidpointRounding.AwayFromZero);
            if (rounded == 0)
                rounded = 0.0; // no "-0.00"
            return rounded.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }

    public class RenderState
    {
        internal RenderState()
        {
        }

        public FillMode FillMode { get; set; } = FillMode.Solid;
        public CullMode CullMode { get; set; } = CullMode.CullCounterClockwiseFace;
        public bool AlphaBlendEnable { get; set; }
        public Blend SourceBlend { get; set; } = Blend.One;
        public Blend DestinationBlend { get; set; } = Blend.Zero;
    }

    public class VertexStreamCollection
    {
        private readonly VertexStream[] streams = { new VertexStream(), new VertexStream() };

        internal VertexStreamCollection()
        {
        }

        public VertexStream this[int index]
        {
            get { return streams[index]; }
        }
    }

    public class VertexStream
    {
        internal VertexBuffer Buffer;
        internal int OffsetInBytes;
        internal int VertexStride;

        internal VertexStream()
        {
        }

        public void SetSource(VertexBuffer vb, int offsetInBytes, int vertexStride)
        {
            Buffer = vb;
            OffsetInBytes = offsetInBytes;
            VertexStride = vertexStride;
        }
    }

    public abstract class GraphicsResource : IDisposable
    {
        internal GraphicsResource(GraphicsDevice graphicsDevice)
        {
            GraphicsDevice = graphicsDevice;
        }

        public GraphicsDevice GraphicsDevice { get; private set; }

        /// <summary>
        /// Does nothing, whereas XNA's Dispose releases the resource and marks it disposed.
        /// </summary>
        public virtual void Dispose()
        {
        }
    }

    public class VertexBuffer : GraphicsResource
    {
        internal readonly int SizeInBytes;
        internal readonly BufferUsage Usage;
        internal Array Data;

        public VertexBuffer(GraphicsDevice graphicsDevice, int sizeInBytes, BufferUsage usage)
            : base(graphicsDevice)
        {
            SizeInBytes = sizeInBytes;
            Usage = usage;
        }

        /// <summary>
        /// The array is copied whole with no check against SizeInBytes, whereas XNA rejects data
        /// larger than the buffer.
        /// </summary>
        public void SetData<T>(T[] data) where T : struct
        {
            Data = (T[])data.Clone();
        }
    }

    public class IndexBuffer : GraphicsResource
    {
        internal readonly int SizeInBytes;
        internal readonly BufferUsage Usage;
        internal readonly IndexElementSize ElementSize;
        internal Array Data;

        public IndexBuffer(GraphicsDevice graphicsDevice, int sizeInBytes, BufferUsage usage, IndexElementSize elementSize)
            : base(graphicsDevice)
        {
            SizeInBytes = sizeInBytes;
            Usage = usage;
            ElementSize = elementSize;
        }

        /// <summary>
        /// This is the same unchecked copy as VertexBuffer.SetData.
        /// </summary>
        public void SetData<T>(T[] data) where T : struct
        {
            Data = (T[])data.Clone();
        }
    }

    public class VertexDeclaration : GraphicsResource
    {
        internal readonly VertexElement[] Elements;

        public VertexDeclaration(GraphicsDevice graphicsDevice, VertexElement[] elements)
            : base(graphicsDevice)
        {
            Elements = (VertexElement[])elements.Clone();
        }
    }

    public struct VertexElement
    {
        internal readonly short Stream;
        internal readonly short Offset;
        internal readonly VertexElementFormat Format;
        internal readonly VertexElementMethod Method;
        internal readonly VertexElementUsage Usage;
        internal readonly byte UsageIndex;

        public VertexElement(short stream, short offset, VertexElementFormat elementFormat,
            VertexElementMethod elementMethod, VertexElementUsage elementUsage, byte usageIndex)
        {
            Stream = stream;
            Offset = offset;
            Format = elementFormat;
            Method = elementMethod;
            Usage = elementUsage;
            UsageIndex = usageIndex;
        }
    }

    public struct VertexPositionColor
    {
        public Vector3 Position;
        public Color Color;

        public static readonly VertexElement[] VertexElements =
        {
            new VertexElement(0, 0, VertexElementFormat.Vector3, VertexElementMethod.Default, VertexElementUsage.Position, 0),
            new VertexElement(0, 12, VertexElementFormat.Color, VertexElementMethod.Default, VertexElementUsage.Color, 0),
        };
    }
}
