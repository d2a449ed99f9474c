/*
 * Turns mouse drags and keys into camera motion once per frame. Update reads the framework's
 * current mouse and keyboard state, changes the camera's yaw and pitch from the drag, then passes
 * one combined movement to Camera.Move. Both rotation and movement are scaled by the millisecond
 * component of the frame's elapsed time, so both speeds are per millisecond.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace Samples
{
    public class CameraHandler
    {
        public float RotationSpeed
        {
            get;
            set;
        }

        public float MoveSpeed
        {
            get;
            set;
        }

        private Camera camera;

        /// <summary>
        /// Last cursor position seen while the left button is held; each drag step measures from it
        /// and then moves it to the cursor.
        /// </summary>
        public Point Center;

        /// <summary>
        /// Whether the left button was down on the previous Update, so the first pressed frame only
        /// records Center and does not rotate.
        /// </summary>
        private bool mouseDown;

        private DemoFramework framework;

        public CameraHandler(DemoFramework framework, Camera camera, float rotationSpeed, float moveSpeed)
        {
            this.framework = framework;
            this.camera = camera;

            MoveSpeed = moveSpeed;
            RotationSpeed = rotationSpeed;

            mouseDown = false;

            Center = Point.Zero;
        }

        public void Update(GameTime gameTime)
        {
            MouseState state = framework.Mouse;
            KeyboardState key = framework.Keyboard;

            if (state.LeftButton == ButtonState.Pressed)
            {
                if (!mouseDown)
                {
                    Center.X = state.X;
                    Center.Y = state.Y;
                }
                else
                {
                    // Example: the cursor moved 10 px left since the last frame, RotationSpeed is
                    // 0.001 and the frame took 16 ms, so Yaw grows by 10 * 0.001 * 16 = 0.16.
                    camera.Yaw += (Center.X - state.X) * RotationSpeed * gameTime.ElapsedGameTime.Milliseconds;
                    camera.Pitch += (Center.Y - state.Y) * RotationSpeed * gameTime.ElapsedGameTime.Milliseconds;
                    Center.X = state.X;
                    Center.Y = state.Y;
                }
                mouseDown = true;
            }
            else
            {
                mouseDown = false;
            }

            Vector3 moveVector = Vector3.Zero;

            // W wins over S and A wins over D when both are held, while Q and E are checked
            // separately and cancel each other out.
            if (key.IsKeyDown(Keys.W))
            {
                moveVector.Z += (MoveSpeed * gameTime.ElapsedGameTime.Milliseconds);
            }
            else if (key.IsKeyDown(Keys.S))
            {
                moveVector.Z -= (MoveSpeed * gameTime.ElapsedGameTime.Milliseconds);
            }

            if (key.IsKeyDown(Keys.A))
            {
                moveVector.X -= (MoveSpeed * gameTime.ElapsedGameTime.Milliseconds);
            }
            else if (key.IsKeyDown(Keys.D))
            {
                moveVector.X += (MoveSpeed * gameTime.ElapsedGameTime.Milliseconds);
            }

            if (key.IsKeyDown(Keys.Q))
            {
                moveVector.Y += (MoveSpeed * gameTime.ElapsedGameTime.Milliseconds);
            }
            if (key.IsKeyDown(Keys.E))
            {
                moveVector.Y -= (MoveSpeed * gameTime.ElapsedGameTime.Milliseconds);
            }

            camera.Move(moveVector.X, moveVector.Y, moveVector.Z);
        }


    }
}
