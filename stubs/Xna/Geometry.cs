// Stands in for XNA Framework 3.1 (renders no pixels): Plane, BoundingFrustum, Ray, Point, Rectangle.
using System;

namespace Microsoft.Xna.Framework
{
    public struct Plane
    {
        public Vector3 Normal;

        internal Plane(float a, float b, float c)
        {
            Normal = new Vector3(a, b, c);
        }

        /// <summary>Scales Normal to unit length; a zero normal gives NaN, as XNA.</summary>
        internal void Normalize()
        {
            float inv = 1f / (float)Math.Sqrt(Normal.X * Normal.X + Normal.Y * Normal.Y + Normal.Z * Normal.Z);
            Normal = Normal * inv;
        }
    }

    /// <summary>
    /// Built from a view * projection matrix. Only the near plane is kept (nothing else reads the
    /// frustum); it is taken from the matrix the XNA way, so an all-zero matrix gives NaN, no throw.
    /// </summary>
    public class BoundingFrustum
    {
        private Matrix matrix;
        private Plane near;

        public BoundingFrustum(Matrix value)
        {
            Matrix = value;
        }

        public Matrix Matrix
        {
            get { return matrix; }
            set
            {
                matrix = value;
                near = new Plane(-value.M13, -value.M23, -value.M33);
                near.Normalize();
            }
        }

        public Plane Near
        {
            get { return near; }
        }
    }

    public struct Ray
    {
        public Vector3 Position;
        public Vector3 Direction;

        public Ray(Vector3 position, Vector3 direction)
        {
            Position = position;
            Direction = direction;
        }
    }

    public struct Point
    {
        public int X;
        public int Y;

        public static Point Zero { get { return new Point(); } }
    }

    public struct Rectangle
    {
        public int X;
        public int Y;
        public int Width;
        public int Height;

        public Rectangle(int x, int y, int width, int height)
        {
            X = x;
            Y = y;
            Width = width;
            Height = height;
        }
    }
}
