// Stands in for XNA Framework 3.1 (renders no pixels): Game, GameTime, GraphicsDeviceManager.
//
// Game.Run(): creates an 800x600 GraphicsDevice, calls Initialize (whose base calls LoadContent),
// then runs frames at 60 a second until Exit() is called: each frame takes the keyboard, calls
// Update, then Draw (skipped once Exit was called), with GameTime.ElapsedGameTime = 1/60 s
// (166667 ticks, as XNA). After the loop: OnExiting, then UnloadContent.
//
// Keyboard and mouse (standard input): each line is one frame's input, the Keys names on it (exact
// names, separated by spaces) held down for that frame; an empty line is a frame with no key. On the
// same line, `Mouse=X,Y` moves the pointer to pixel (X, Y), where it stays until moved again, and
// `LeftButton` holds the left mouse button down during that frame. At the start of each frame the
// next waiting line is taken; if none is waiting (standard input is read on a background thread),
// or after standard input ended, no key or button is down that frame. Unknown names are reported
// on standard error and ignored.
//
// Screen (standard output): after each frame that took an input line, what that frame drew:
//   frame N                                  N = the number of the input line the frame took (1-based)
//   <text> at (80.00, 90.00)                 one line per SpriteBatch.DrawString: the text itself
//                                            (a line break inside it is written as \n) and the
//                                            position it is drawn at, in pixels
//   mesh 12 triangles at (1.00, 2.50, 0.00) on screen (400.00, 300.00)
//                                            one line per GraphicsDevice.DrawIndexedPrimitives:
//                                            primitive count, M41..M43 of the World of the active
//                                            BasicEffect (the one whose Begin or CurrentTechnique
//                                            pass Begin is in force), and that point projected
//                                            through its View and Projection onto the 800x600
//                                            screen, as XNA projects ("behind the camera" in
//                                            place of "on screen (...)" when it is); without an
//                                            active effect all after the count is left out
// in the order drawn. Numbers use two decimals and '.'. Frames without an input line print nothing.
using System;
using System.Diagnostics;
using System.Text;
using System.Threading;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework
{
    public class GameTime
    {
        public TimeSpan ElapsedGameTime { get; internal set; }
    }

    public class GraphicsDeviceManager
    {
        public GraphicsDeviceManager(Game game)
        {
        }
    }

    public class Game : IDisposable
    {
        private static readonly TimeSpan FrameTime = TimeSpan.FromTicks(166667);

        private GraphicsDevice graphicsDevice;
        private readonly ContentManager content;
        private bool exitRequested;

        public Game()
        {
            content = new ContentManager(() => graphicsDevice);
        }

        public GraphicsDevice GraphicsDevice { get { return graphicsDevice; } }

        public ContentManager Content { get { return content; } }

        public bool IsMouseVisible { get; set; }

        public void Run()
        {
            Input.Keyboard.StartReading();
            graphicsDevice = new GraphicsDevice(800, 600);
            Initialize();

            GameTime gameTime = new GameTime { ElapsedGameTime = FrameTime };
            Stopwatch clock = Stopwatch.StartNew();
            TimeSpan due = TimeSpan.Zero;
            while (!exitRequested)
            {
                int line = Input.Keyboard.NextFrame();
                graphicsDevice.FrameLog.Clear();
                Update(gameTime);
                if (!exitRequested)
                    Draw(gameTime);
                if (line > 0)
                    PrintFrame(line);

                due += FrameTime;
                TimeSpan wait = due - clock.Elapsed;
                if (wait > TimeSpan.Zero)
                    Thread.Sleep(wait);
                else if (wait < -TimeSpan.FromSeconds(0.25))
                    due = clock.Elapsed; // far behind: don't rush to catch up
            }

            OnExiting(this, EventArgs.Empty);
            UnloadContent();
        }

        private void PrintFrame(int line)
        {
            StringBuilder text = new StringBuilder();
            text.Append("frame ").Append(line).Append('\n');
            foreach (string drawn in graphicsDevice.FrameLog)
                text.Append(drawn).Append('\n');
            Console.Out.Write(text.ToString());
            Console.Out.Flush();
        }

        public void Exit()
        {
            exitRequested = true;
        }

        protected virtual void Initialize()
        {
            LoadContent();
        }

        protected virtual void LoadContent()
        {
        }

        protected virtual void UnloadContent()
        {
        }

        protected virtual void Update(GameTime gameTime)
        {
        }

        protected virtual void Draw(GameTime gameTime)
        {
        }

        protected virtual void OnExiting(object sender, EventArgs args)
        {
        }

        public void Dispose()
        {
            content.Unload();
            graphicsDevice = null;
        }
    }
}
