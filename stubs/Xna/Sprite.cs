// Stands in for XNA Framework 3.1 (renders no pixels): SpriteBatch logs each DrawString's text and
// position for the text screen (see Game.cs); SpriteFont holds what ContentManager read.
using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteBlendMode { AlphaBlend = 1 }
    public enum SpriteSortMode { Deferred = 0 }
    public enum SaveStateMode { SaveState = 1 }

    public class Texture2D : GraphicsResource
    {
        internal Texture2D(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
        }
    }

    public class SpriteFont
    {
        /// <param name="size">The Size of the .spritefont description.</param>
        internal SpriteFont(float size)
        {
            LineSpacing = (int)Math.Ceiling(size);
        }

        public int LineSpacing { get; private set; }
    }

    public class SpriteBatch : GraphicsResource
    {
        public SpriteBatch(GraphicsDevice graphicsDevice)
            : base(graphicsDevice)
        {
        }

        public void Begin(SpriteBlendMode blendMode, SpriteSortMode sortMode, SaveStateMode stateMode)
        {
        }

        public void Draw(Texture2D texture, Rectangle destinationRectangle, Color color)
        {
        }

        /// <summary>Logs the text as one screen line (a line break in it shows as "\n") with its position.</summary>
        public void DrawString(SpriteFont spriteFont, string text, Vector2 position, Color color)
        {
            GraphicsDevice.FrameLog.Add(text.Replace("\r", "").Replace("\n", "\\n") + " at (" + GraphicsDevice.Format(position.X) + ", " + GraphicsDevice.Format(position.Y) + ")");
        }

        public void End()
        {
        }
    }
}
