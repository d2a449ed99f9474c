/*
 * Runs the XNA game loop for the physics samples. It switches between a menu stage and a game
 * stage, reads input through a key mapper, steps the active demo, and renders the demo's
 * registered geometry along with per-frame lines and strings. Demos register lasting
 * DisplayGeometry objects through Add and Remove, and push one-frame lines and strings through
 * DrawLine, DrawArrow and DrawString. Update clears those one-frame lists first, so an item queued
 * during a frame is drawn by the Draw that follows and then dropped. Assigning Demo enters the
 * game stage, and Escape quits it, disposes every registered geometry and returns to the menu.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Skill.Ode;
using System.IO;

namespace Samples
{
    /// <summary>
    /// Initialize calls the abstract CreateMenuItems after the Menu exists and before
    /// Menu.GoToLastDemo.
    /// </summary>
    public abstract class DemoFramework : Game
    {
        #region Field / Property

        private enum RenderStage { Menu, Game }
        /// <summary>
        /// Only the Demo setter moves this to Game, and only the Escape binding moves it back to
        /// Menu.
        /// </summary>
        private RenderStage stage = RenderStage.Menu;


        private BasicEffect effect;
        private VertexDeclaration declarationPNC;
        private VertexDeclaration declarationPC;

        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private SpriteFont spriteFont;

        protected abstract void CreateMenuItems();
        public Menu Menu { get; private set; }
        public Camera Camera { get; private set; }
        private CameraHandler cameraHandler;

        private OdeDemo demo;
        public OdeDemo Demo
        {
            get { return demo; }
            set
            {
                demo = value;
                // Assigning null only clears the field and leaves the stage as it is. The Escape
                // binding sets the stage itself afterwards.
                if (demo != null)
                {
                    stage = RenderStage.Game;
                    // The camera is reset before demo.Initialize, so a demo that places the camera
                    // in its Initialize (as Buggy does) overrides the reset.
                    ResetCamera();
                    demo.Initialize();
                }
            }
        }

        #region Light
        public Color LightColor { get; private set; }
        public Vector3 LightDirection { get; private set; }
        #endregion

        #region Camera
        /// <summary>
        /// This and CameraMoveSpeed forward to cameraHandler, which is created in Initialize.
        /// Touching them earlier throws a NullReferenceException.
        /// </summary>
        public float CameraRotationSpeed
        {
            get { return cameraHandler.RotationSpeed; }
            set { cameraHandler.RotationSpeed = value; }
        }
        public float CameraMoveSpeed
        {
            get { return cameraHandler.MoveSpeed; }
            set { cameraHandler.MoveSpeed = value; }
        }
        #endregion

        /// <summary>
        /// When false, Update skips cameraHandler.Update but still calls Camera.Update, so a demo
        /// can move the camera itself.
        /// </summary>
        public bool AutoHandleCamera { get; set; }
        private bool showHelp;
        private string errorFile = "Errors.txt";
		
		#region Debug shape
        /// <summary>
        /// Registered geometries persist across frames and are disposed by the framework on Escape,
        /// exit and unload. The string and line lists are emptied at the start of every Update.
        /// </summary>
        private List<DisplayGeometry> displayGeoms;
        private List<DisplayString> displayStrings;
        private List<DisplayLine> displayLines;
		#endregion
		
		#region Keyboard
		/// <summary>
		/// A public field rather than a property, so demos can pass it by ref to their own mappers.
		/// It is refreshed once per Update.
		/// </summary>
		public KeyboardState Keyboard = new KeyboardState();
        public MouseState Mouse = new MouseState();
        private KeyboardMapper Mapper;
		#endregion
		
		#endregion

        #region Initialize

        public DemoFramework()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";

            displayGeoms = new List<DisplayGeometry>(20);
            displayStrings = new List<DisplayString>(10);
            displayLines = new List<DisplayLine>();
            // The light is set here so LoadContent, which runs inside base.Initialize, already
            // reads a valid LightDirection and LightColor.
            ResetLight();
            AutoHandleCamera = true;
            Mapper = new KeyboardMapper();
        }

        /// <summary>
        /// A device reset can change the viewport size, so the camera's projection viewport is kept
        /// in step with it.
        /// </summary>
        private void GraphicsDevice_DeviceReset(object sender, EventArgs e)
        {
            if (Camera != null)
                Camera.Viewport = GraphicsDevice.Viewport;
        }

        protected override void Initialize()
        {
            // XNA's Game.Initialize calls LoadContent, so the effect, sprite batch and vertex
            // declarations exist before the menu and camera are built.
            base.Initialize();
            Camera = new Camera(new Vector3(0, 5, -20), MathHelper.Pi, -MathHelper.Pi / 20f, 0, Vector3.Up, 300f);
            Camera.Viewport = GraphicsDevice.Viewport;
            cameraHandler = new CameraHandler(this, Camera, 0.0001f, 0.005f);
            GraphicsDevice.DeviceReset += new EventHandler(GraphicsDevice_DeviceReset);
            GraphicsDevice.RenderState.FillMode = FillMode.WireFrame;
            Menu = new Menu(this);
            Menu.Initialize();
            CreateMenuItems();
            Menu.GoToLastDemo();

            InitializePhysic();

            IsMouseVisible = true;
            // In the menu, Escape exits the game. In a running demo, it calls Quit, clears Demo,
            // disposes the demo's registered displays and returns to the menu.
            Mapper.MapKeyPress(Keys.Escape, delegate
            {
                switch (stage)
                {
                    case RenderStage.Menu:
                        Exit();
						break;
                    case RenderStage.Game:
                        if (Demo != null)
                        {
                            Demo.Quit();
                            Demo = null;
                            if (displayGeoms != null)
                            {
                                foreach (var g in displayGeoms)
                                    g.Dispose();
                                displayGeoms.Clear();
                            }
                            stage = RenderStage.Menu;
                        }
                        break;
                }
            });
			
            Mapper.MapKeyPress(Keys.F1, delegate { showHelp = !showHelp; });
        }
		
        /// <summary>
        /// The old log is deleted so each run starts with an empty file. One handler receives
        /// debug, error and message callbacks alike.
        /// </summary>
        private void InitializePhysic()
        {

			// Reset error file
            if (File.Exists(errorFile))
                File.Delete(errorFile);

            DError.DebugHandler += DError_Handler;
            DError.ErrorHandler += DError_Handler;
            DError.MessageHandler += DError_Handler;
        }

        /// <summary>
        /// Appends to the log by opening with OpenOrCreate and seeking to the end. Each call writes
        /// a timestamp line and then the message text. errNum and data are not written. Closing the
        /// writer flushes it before the stream closes.
        /// </summary>
        private void DError_Handler(int errNum, string msg, object data)
        {
            FileStream stream = new FileStream(errorFile, FileMode.OpenOrCreate, FileAccess.Write);
            stream.Seek(0L, SeekOrigin.End);
            StreamWriter w = new StreamWriter(stream);
            w.WriteLine(DateTime.Now.ToString());
            w.WriteLine(msg);
            w.Close();
            stream.Close();
            w = null; stream = null;
        }

        /// <summary>
        /// Geometries are disposed before the demo's Quit, and base.OnExiting runs last.
        /// </summary>
        protected override void OnExiting(object sender, EventArgs args)
        {
            if (displayGeoms != null)
            {
                foreach (var g in displayGeoms)
                    g.Dispose();
                displayGeoms.Clear();
            }

            if (demo != null)
                demo.Quit();

            demo = null;

            base.OnExiting(sender, args);
        }
        #endregion

        #region Content Manager
        /// <summary>
        /// The basic effect uses per-vertex colour with one directional light plus a dim grey
        /// ambient of 50/255 per channel. The declaration with normals serves shapes and the one
        /// without serves lines.
        /// </summary>
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            spriteFont = Content.Load<SpriteFont>("Arial");
            effect = new BasicEffect(GraphicsDevice, null);

            effect.LightingEnabled = true;
            effect.AmbientLightColor = new Color(50, 50, 50).ToVector3();
            effect.DirectionalLight0.Enabled = true;
            effect.DirectionalLight0.Direction = LightDirection;
            effect.DirectionalLight0.DiffuseColor = LightColor.ToVector3();

            effect.TextureEnabled = false;
            effect.VertexColorEnabled = true;
            effect.World = Matrix.Identity;

            declarationPNC = new VertexDeclaration(GraphicsDevice, VertexPositionNormalColor.VertexElements);
            declarationPC = new VertexDeclaration(GraphicsDevice, VertexPositionColor.VertexElements);
        }
        protected override void UnloadContent()
        {
            // displayGeoms is set to null here, so Add, Remove or DrawShapes after unloading would
            // throw.
            if (displayGeoms != null)
            {
                foreach (var g in displayGeoms)
                    g.Dispose();
                displayGeoms.Clear();
            }

            displayGeoms = null;

            if (effect != null)
                effect.Dispose();
            effect = null;

            if (declarationPNC != null)
                declarationPNC.Dispose();
            declarationPNC = null;

            if (declarationPC != null)
                declarationPC.Dispose();
            declarationPC = null;

            if (Menu != null)
            {
                // The last demo is saved before the menu is disposed.
                Menu.SaveLastDemo();
                Menu.Dispose();
            }

            if (spriteBatch != null)
                spriteBatch.Dispose();
            spriteBatch = null;
        }
        #endregion

        #region Update
        protected override void Update(GameTime gameTime)
        {
            // Clearing first drops last frame's one-frame items, including help lines queued
            // during Draw.
            displayStrings.Clear();
            displayLines.Clear();

            Keyboard = Microsoft.Xna.Framework.Input.Keyboard.GetState();
            Mouse = Microsoft.Xna.Framework.Input.Mouse.GetState();

            // The memory readout is queued first every frame. With format ###,###, 1234567 bytes
            // shows as 1,234,567.
            displayStrings.Add(new DisplayString
            {
                Color = Color.White,
                Position = new Vector2(GraphicsDevice.Viewport.Width - 200, 10),
                Text = String.Format("Memory : {0:###,###}", GC.GetTotalMemory(false))
            });

            // The mapper runs before the stage switch. An Escape press therefore nulls Demo and
            // switches to Menu within this same Update, so the demo is not stepped afterwards.
            Mapper.Update(ref Keyboard);

            switch (stage)
            {
                case RenderStage.Menu:
                    Menu.Update(gameTime);
                    break;

                case RenderStage.Game:
                    if (AutoHandleCamera)
                        cameraHandler.Update(gameTime);

                    Camera.Update();

                    if (Demo != null)
                        Demo.StepDemo(gameTime);

                    // base.Update, which updates game components, runs only in the game stage.
                    base.Update(gameTime);
                    break;
            }
        }
        #endregion
        #region Draw
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.CornflowerBlue);
            switch (stage)
            {
                case RenderStage.Menu:
                    GraphicsDevice.RenderState.FillMode = FillMode.Solid;
                    GraphicsDevice.RenderState.CullMode = CullMode.CullCounterClockwiseFace;
                    Menu.Draw(gameTime);
                    break;

                case RenderStage.Game:
                    GraphicsDevice.RenderState.FillMode = FillMode.Solid;

                    effect.View = Camera.View;
                    effect.Projection = Camera.Projection;
                    // Lighting is switched back on every frame because DrawLines turns it off. The
                    // light values are reapplied so ResetLight takes effect.
                    effect.LightingEnabled = true;
                    effect.DirectionalLight0.Direction = LightDirection;
                    effect.DirectionalLight0.DiffuseColor = LightColor.ToVector3();
                    effect.Begin();

                    DrawShapes();
                    DrawLines();
                    // DrawHelp renders nothing itself. It queues strings into displayStrings, and
                    // DrawStrings draws them after the 3D pass.
                    DrawHelp();

                    effect.End();

                    break;
            }
            // Strings are drawn in both stages, after the menu or the 3D scene.
            DrawStrings();
            base.Draw(gameTime);
        }

        private void DrawHelp()
        {
            if (showHelp && demo != null)
            {
                string[] helps = demo.GetHelpString();
                if (helps != null && helps.Length > 0)
                {
                    Vector2 pos = new Vector2(10, 10);
                    foreach (string s in helps)
                    {
                        DrawString(new DisplayString
                        {
                            Color = Color.White,
                            Position = pos,
                            Text = s
                        });
                        // Each help line goes one font line spacing plus one pixel below the
                        // previous line.
                        pos.Y = pos.Y + spriteFont.LineSpacing + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Lines use the position-colour declaration with lighting off, because these vertices have
        /// no normals. Each line adds two vertices, and the primitive count equals the line count:
        /// 3 lines give 6 vertices and 3 primitives.
        /// </summary>
        private void DrawLines()
        {
            GraphicsDevice.VertexDeclaration = declarationPC;
            if (displayLines.Count > 0)
            {
                VertexPositionColor[] verts = new VertexPositionColor[displayLines.Count * 2];
                int index = 0;
                for (int i = 0; i < displayLines.Count; i++)
                {
                    verts[index].Position = displayLines[i].From;
                    verts[index++].Color = displayLines[i].Color;

                    verts[index].Position = displayLines[i].To;
                    verts[index++].Color = displayLines[i].Color;
                }

                effect.Alpha = 1.0f;
                effect.DiffuseColor = Color.White.ToVector3();
                effect.LightingEnabled = false;
                effect.World = Matrix.Identity;
                effect.CurrentTechnique.Passes[0].Begin();
                effect.GraphicsDevice.DrawUserPrimitives(PrimitiveType.LineList, verts, 0, displayLines.Count);
                effect.CurrentTechnique.Passes[0].End();
            }
        }

        private void DrawStrings()
        {
            // SaveStateMode.SaveState restores the device render states after the sprite batch, so
            // text drawing does not alter the next frame's 3D states.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.SaveState);
            foreach (DisplayString str in displayStrings)
                spriteBatch.DrawString(spriteFont, str.Text, str.Position, str.Color);
            spriteBatch.End();
        }

        private void DrawShapes()
        {
            // Each geometry draws itself with the shared effect under the position-normal-colour
            // declaration.
            GraphicsDevice.VertexDeclaration = declarationPNC;
            foreach (DisplayGeometry geom in displayGeoms)
                geom.Draw(effect);
        }
        #endregion

        #region Debug
        public void ResetLight()
        {
            LightColor = new Color(200, 200, 200);
            // Points from (40,100,10) toward the origin. Normalising (-40,-100,-10), whose length
            // is about 108.17, gives roughly (-0.370,-0.924,-0.092), mostly straight down.
            Vector3 direction = Vector3.Zero - new Vector3(40.0f, 100.0f, 10.0f);
            direction.Normalize();
            LightDirection = direction;
        }
        /// <summary>
        /// Requires Camera, which exists only after Initialize.
        /// </summary>
        public void ResetCamera()
        {
            Camera.Position = new Vector3(0, 0, 5);
            Camera.Yaw = 0;
            Camera.Pitch = 0;
        }
        #endregion
				
		#region DebugDraw
        /// <summary>
        /// Duplicates are ignored, so a geometry is drawn and disposed once per registration.
        /// Remove does not dispose it.
        /// </summary>
        public void Add(DisplayGeometry geom)
        {
            if (!displayGeoms.Contains(geom))
                displayGeoms.Add(geom);
        }

        public void Remove(DisplayGeometry geom)
        {
            displayGeoms.Remove(geom);
        }

        /// <summary>
        /// Valid for the current frame only, because Update clears the list.
        /// </summary>
        public void DrawString(DisplayString str)
        {
            displayStrings.Add(str);
        }

        public void DrawLine(DisplayLine line)
        {
            displayLines.Add(line);
        }

        /// <summary>
        /// The shaft is 3 times the length of direction. The two 0.5-long head strokes are
        /// -direction rotated by ±(π/4)/1.5, which is ±30°, about the camera's near-plane normal.
        /// For direction (1,0,0) from the origin, the tip lands at (3,0,0).
        /// </summary>
        public void DrawArrow(Vector3 start, Vector3 direction, Color color)
        {
            Vector3 end = start + (direction * 3f);
            DrawLine(new DisplayLine
            {
                Color = color,
                From = start,
                To = end
            });

            Vector3 v1 = Vector3.TransformNormal(-direction, Matrix.CreateFromAxisAngle(Camera.Frustum.Near.Normal, MathHelper.PiOver4 / 1.5f));
            Vector3 v2 = Vector3.TransformNormal(-direction, Matrix.CreateFromAxisAngle(Camera.Frustum.Near.Normal, -MathHelper.PiOver4 / 1.5f));

            v1.Normalize();
            v2.Normalize();

            DrawLine(new DisplayLine
            {
                Color = color,
                From = end,
                To = end + v1 * 0.5f
            });
            DrawLine(new DisplayLine
            {
                Color = color,
                From = end,
                To = end + v2 * 0.5f
            });
        }

		#endregion
    }

    /// <summary>
    /// A text drawn for one frame.
    /// </summary>
    public class DisplayString
    {
        public string Text { get; set; }
        public Vector2 Position { get; set; }
        public Color Color { get; set; }
    }

    /// <summary>
    /// A line drawn for one frame, in world space.
    /// </summary>
    public class DisplayLine
    {
        public Vector3 From { get; set; }
        public Vector3 To { get; set; }
        public Color Color { get; set; }
    }
}
