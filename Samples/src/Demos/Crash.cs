/*
 * Builds and runs an ODE scene with a ground plane, one car, a stepped wall of unit boxes and a
 * resting cannon ball, each shown through a display that follows its geometry. Initialize starts
 * ODE and calls ResetSimulation, which creates the world, space and contact group and fills the
 * body, joint and geometry arrays, partly through MakeCar. Each StepDemo drives the wheel joints
 * from turn and speed, collides through NearCallback, steps the world, empties the contact group,
 * puts quiet wall boxes to sleep and refreshes the displays. Quit disposes everything, ending with
 * DOde.Close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Skill;
using Skill.Ode.Geometries;
using Skill.Ode;
using Skill.Ode.Joints;
using Samples.Common;

using Vector3 = Skill.Ode.DVector3;
using Quaternion = Skill.Ode.DQuaternion;

namespace Samples.Demos
{
    public class Crash : OdeDemo
    {
        #region Constant
        private const int QUICKSTEP = 1;

        // some constants

        private const float LENGTH = 3.5f;			// chassis length
        private const float WIDTH = 2.5f;			// chassis width
        private const float HEIGHT = 1.0f;			// chassis height
        private const float RADIUS = 0.5f;			// wheel radius
        private const float STARTY = 1.0f;			// starting height of chassis
        private const float CMASS = 1;				// chassis mass
        private const float WMASS = 1;				// wheel mass
        private const float COMOFFSET = (-5f);		// center of mass offset

        private const float WALLMASS = 1;		// wallmass
        private const float BALLMASS = 1;		// ball mass
        private const float FMAX = 25f;			// maximum motor force

        private const float ROWS = 1f;				// rows of cars
        private const float COLS = 1f;				// colummns of cars

        private const int ITERS = 20;
        private const float WBOXSIZE = 1f;

        private const float WALLWIDTH = 12f; 	// wall will be 12 x 10
        private const float WALLHEIGHT = 10f;

        /// <summary>
        /// Compared with squared linear and angular speeds, not with the speeds themselves.
        /// </summary>
        private const float DISABLE_THRESHOLD = 0.008f;
        /// <summary>
        /// A wall box is disabled once it has been quiet for more than this many consecutive steps.
        /// </summary>
        private const int DISABLE_STEPS = 10;

        private const float CANNON_X = -10.0f;	// X position of cannon
        private const float CANNON_Z = 5.0f;	// Z position of cannon

        private const float CANNON_BALL_MASS = 10.0f;	// mass of cannon ball
        private const float CANNON_BALL_RADIUS = 0.5f;	// radius of cannon ball
        #endregion
        #region Field

        private DWorld world;
        private DSpace space;
        /// <summary>
        /// Running counts of filled slots in body and joint; MakeCar advances them by ref, and
        /// joints bounds the loops in StepDemo and Quit.
        /// </summary>
        int bodies = 0, joints = 0;
        DJointGroup contactgroup;
        private DPlane ground;

        private DBody[] body = new DBody[10000];
        private DHinge2[] joint = new DHinge2[100000];
        private int boxes = 0, spheres = 0;
        private DGeometry[] box = new DGeometry[10000];
        private DGeometry[] sphere = new DGeometry[10000];
        private DGeometry cannon_ball_geom;
        private DBody cannon_ball_body;
        private DGeometry[] wall_boxes = new DGeometry[10000];
        private DBody[] wall_bodies = new DBody[10000];
        /// <summary>
        /// Count of consecutive quiet steps for each wall box, indexed like wall_boxes.
        /// </summary>
        int[] wb_stepsdis = new int[10000];
        int wb = 0;
        bool doFast;
        DBody b;
        DMass m;
        /// <summary>
        /// Reused buffer for up to four contact points per geometry pair in NearCallback.
        /// </summary>
        private DContactInfoArray contacts = new DContactInfoArray(4);

        private float turn;
        private float speed;
        private float cannon_angle = 0;
        private float cannon_elevation = -1.2f;
        /// <summary>
        /// Entities whose displays UpdateDisplays moves after each step.
        /// </summary>
        private List<Entity<DGeometry>> shown = new List<Entity<DGeometry>>();
        /// <summary>
        /// Fixed joints and hidden bodies, which Quit disposes itself because no space or group
        /// holds them.
        /// </summary>
        private List<IDisposable> fixedParts = new List<IDisposable>();
        #endregion
        #region Collision
        DNearCallback callback;
        /// <summary>
        /// Called by space.Collide for each pair of geometries whose bounds overlap; it makes up to
        /// four contact joints per pair in contactgroup, and they last only until StepDemo empties
        /// the group after the step.
        /// </summary>
        private void NearCallback(object data, DSpace o1, DSpace o2)
        {
            int i;

            // exit without doing anything if the two bodies are connected by a joint
            DBody b1 = o1.Body;
            DBody b2 = o2.Body;
            if (b1 != null && b2 != null && DJoint.AreConnected(b1, b2)) return;

            int n = DGeometry.Collide(o1, o2, 4, contacts);
            if (n > 0)
            {
                for (i = 0; i < n; i++)
                {
                    contacts[i].Surface.Mode = (DSurfaceParametersMode.Slip1 | DSurfaceParametersMode.Slip2 | DSurfaceParametersMode.Approx1 | DSurfaceParametersMode.SoftERP | DSurfaceParametersMode.SoftCFM);
                    // Pairs that include a sphere (the wheels and the cannon ball) grip with Mu
                    // 20; box against box or against the plane slides with Mu 0.5.
                    if (o1.ClassID == (int)OdeClassses.SphereClass || o2.ClassID == (int)OdeClassses.SphereClass)
                    {
                        contacts[i].Surface.Mu = 20;
                    }
                    else
                    {
                        contacts[i].Surface.Mu = 0.5f;
                    }

                    contacts[i].Surface.Slip1 = 0;
                    contacts[i].Surface.Slip2 = 0;
                    contacts[i].Surface.SoftErp = 0.8f;
                    contacts[i].Surface.SoftCfm = 0.01f;

                    // The contact joint binds the two bodies for this step only; for the ground
                    // plane, which has no body, one side is null.
                    DContact c = new DContact(world, contactgroup, contacts[i]);
                    c.Attach(o1.Body, o2.Body);
                }
            }
        }
        #endregion
        #region Constructor
        public Crash(DemoFramework framework)
            : base(framework)
        {
            // The delegate is kept in a field, so the same instance is assigned to
            // space.NearCallback on every step.
            callback = NearCallback;
        }
        #endregion
        #region MakeCar
        /// <summary>
        /// Builds one car at (x, z) in the slots starting at the given indices and moves each index
        /// past what it used: five bodies, four joints, one box and four spheres.
        /// </summary>
        private void MakeCar(float x, float z, ref int bodyI, ref int jointI, ref int boxI, ref int sphereI)
        {
            int k;

            // create chassis body
            DMass m = new DMass();
            body[bodyI] = new DBody(world);
            body[bodyI].Position = new Vector3(x, STARTY, z);
            m.SetBox(CMASS, LENGTH, HEIGHT, WIDTH);
            // SetBox treats CMASS as a density; Adjust then scales the total mass to CMASS / 2 =
            // 0.5.
            m.Adjust(CMASS / 2);
            body[bodyI].Mass = m;
            box[boxI] = new DBox(space, LENGTH, HEIGHT, WIDTH);
            box[boxI].Body = body[bodyI];
            Show(box[boxI], new DisplayBox(Framework.GraphicsDevice, Color.Blue, new Microsoft.Xna.Framework.Vector3(LENGTH, HEIGHT, WIDTH)));

            // create wheel bodies
            Quaternion quaternion = Quaternion.FromAxisAndAngle(1, 0, 0, (float)(Math.PI * 0.5f));
            m.SetSphere(WMASS, RADIUS);
            m.Adjust(WMASS);
            for (k = 1; k <= 4; k++)
            {
                body[bodyI + k] = new DBody(world);
                body[bodyI + k].Quaternion = quaternion;
                body[bodyI + k].Mass = m;
                sphere[sphereI + k - 1] = new DSphere(space, RADIUS);
                sphere[sphereI + k - 1].Body = body[bodyI + k];
                Show(sphere[sphereI + k - 1], new DisplaySphere(Framework.GraphicsDevice, Color.Green, RADIUS));
            }
            // With x = 0 and z = 0, the wheels sit at x = ±(0.4 * 3.5 - 0.25) = ±1.15, y = 1 - 0.5
            // = 0.5 and z = ±1.25; bodies 1 and 2 are the front pair at +x.
            body[bodyI + 1].Position = new Vector3(x + 0.4f * LENGTH - 0.5f * RADIUS, STARTY - HEIGHT * 0.5f, z + WIDTH * 0.5f);
            body[bodyI + 2].Position = new Vector3(x + 0.4f * LENGTH - 0.5f * RADIUS, STARTY - HEIGHT * 0.5f, z - WIDTH * 0.5f);
            body[bodyI + 3].Position = new Vector3(x - 0.4f * LENGTH + 0.5f * RADIUS, STARTY - HEIGHT * 0.5f, z + WIDTH * 0.5f);
            body[bodyI + 4].Position = new Vector3(x - 0.4f * LENGTH + 0.5f * RADIUS, STARTY - HEIGHT * 0.5f, z - WIDTH * 0.5f);

            // create car body, wheel, and fixed joints
            for (k = 0; k < 4; k++)
            {
                joint[jointI + k] = new DHinge2(world, null);
                joint[jointI + k].Attach(body[bodyI], body[bodyI + k + 1]);

                DVector3 a = body[bodyI + k + 1].Position;
                joint[jointI + k].Anchor1 = a;
                // Axis1 is the vertical steering axis, flipped for the rear pair (k 2 and 3);
                // Axis2 along Z is the wheel's spin axis.
                joint[jointI + k].Axis1 = new DVector3(0, k < 2 ? 1 : -1, 0);
                joint[jointI + k].Axis2 = new DVector3(0, 0, 1);
                joint[jointI + k].SetParam(DJointParameters.SuspensionERP, 0.8f);
                joint[jointI + k].SetParam(DJointParameters.SuspensionCFM, 1e-5f);
                // A target spin of zero, with force up to FMAX, holds the wheels still until
                // StepDemo sets Velocity2 from speed.
                joint[jointI + k].SetParam(DJointParameters.Velocity2, 0);
                joint[jointI + k].SetParam(DJointParameters.FMax2, FMAX);
            }

            // A body placed 4 units below the chassis and welded to it by the fixed joint; it has
            // no geometry, so nothing collides with it.
            DBody fixedBody = new DBody(world);
            fixedBody.Position = new Vector3(x, -4f, z);
            m.SetBox(CMASS, LENGTH, HEIGHT, WIDTH);
            m.Adjust(CMASS / 2);
            fixedBody.Mass = m;

            DFixed j = new DFixed(world, null);
            j.Attach(body[bodyI], fixedBody);
            j.SetFixed();
            fixedParts.Add(j);
            fixedParts.Add(fixedBody);

            // Callers chain MakeCar through these refs, so the next car starts at fresh slots.
            bodyI += 5;
            jointI += 4;
            boxI++;
            sphereI += 4;
        }
        #endregion
        #region ResetSimulation
        /// <summary>
        /// Builds the whole scene from scratch; when bodies is above zero a previous world exists,
        /// and its contact group, space and world are disposed first.
        /// </summary>
        private void ResetSimulation()
        {
            int i = 0;

            // destroy world
            if (bodies > 0)
            {
                contactgroup.Dispose();

                space.Dispose();

                world.Dispose();
            }

            // Clears the quiet-step counters of the first 1000 wall slots.
            for (i = 0; i < 1000; i++)
            {
                wb_stepsdis[i] = 0;
            }

            // create world
            world = new DWorld();
            // A sweep-and-prune space that sorts bounds on all three axes; the null parent makes
            // it a top-level space.
            space = new DSweepAndPruneSpace(null, DSweepAndPruneSpace.SapAxes.XYZ);
            contactgroup = new DJointGroup();
            world.Gravity = new Vector3(0, -1.5f, 0);
            world.CFM = 1e-5f;
            world.ERP = 0.8f;
            world.QuickStepNumIterations = ITERS;


            // create a big ground box
            ground = new DPlane(space, 0, 1, 0, 0);

            DisplayBox groundBox = new DisplayBox(Framework.GraphicsDevice, Color.LightGray, Matrix.CreateTranslation(0, -0.05f, 0), new Microsoft.Xna.Framework.Vector3(100, 0.1f, 100));
            Framework.Add(groundBox);

            // predefined set of cars
            bodies = 0;
            joints = 0;
            boxes = 0;
            spheres = 0;
            wb = 0;

            // With COLS 1 and ROWS 1, x takes only 0 and z only 0, so exactly one car is built.
            for (float x = 0; x < COLS * 2; x += 2)
            {
                for (float z = -0 * (ROWS * 3.5f); z <= 0 * (ROWS * 3.5f); z += LENGTH)
                {
                    MakeCar(x, z, ref bodies, ref joints, ref boxes, ref spheres);
                }
            }

            m = new DMass();
            bool wallColor = false;
            // Rows at y = 0.5 to 9.5 narrow as they rise: the bottom row spans z from -5.75 to
            // 5.25 (12 boxes) and the top row holds z = -1.25, -0.25 and 0.75 (3 boxes); rows
            // alternate gold and gray.
            for (float y = 0.5f; y <= WALLHEIGHT; y += 1.0f)
            {
                wallColor = !wallColor;
                for (float z = (-WALLWIDTH + y) / 2; z <= (WALLWIDTH - y) / 2; z += 1.0f)
                {
                    wall_bodies[wb] = new DBody(world);
                    wall_bodies[wb].Position = new Vector3(-20, y, z);
                    m.SetBox(WBOXSIZE, 1.0f, 1.0f, 1.0f);
                    m.Adjust(WALLMASS);
                    wall_bodies[wb].Mass = m;
                    wall_boxes[wb] = new DBox(space, 1, 1, 1);
                    wall_boxes[wb].Body = wall_bodies[wb];
                    Show(wall_boxes[wb], new DisplayBox(Framework.GraphicsDevice, wallColor ? Color.Gold : Color.Gray, new Microsoft.Xna.Framework.Vector3(1, 1, 1)));
                    wb++;
                }
            }

            cannon_ball_body = new DBody(world);
            cannon_ball_geom = new DSphere(space, CANNON_BALL_RADIUS);
            m.SetSphereTotal(CANNON_BALL_MASS, CANNON_BALL_RADIUS);
            cannon_ball_body.Mass = m;
            cannon_ball_geom.Body = cannon_ball_body;
            // y equals the radius, so the ball starts resting on the ground plane at (-10, 0.5,
            // 5).
            cannon_ball_body.Position = new Vector3(CANNON_X, CANNON_BALL_RADIUS, CANNON_Z);
            Show(cannon_ball_geom, new DisplaySphere(Framework.GraphicsDevice, Color.White, CANNON_BALL_RADIUS));
            // Places every display at its geometry's starting pose before the first step.
            UpdateDisplays();
        }
        #endregion
        #region Displays
        /// <summary>
        /// Draws geom with display, which follows the geom after each step.
        /// </summary>
        private void Show(DGeometry geom, DisplayGeometry display)
        {
            // The space disposes the geoms, so these entities are only cleared, never disposed.
            shown.Add(new Entity<DGeometry>(world, geom) { Display = display });
            Framework.Add(display);
        }

        /// <summary>
        /// Called after each step and after a reset, so each display matches its geometry's pose.
        /// </summary>
        private void UpdateDisplays()
        {
            foreach (Entity<DGeometry> e in shown)
            {
                e.UpdateDisplay();
            }
        }
        #endregion

        public override void StepDemo(GameTime gameTime)
        {
            int i;

            for (i = 0; i < joints; i++)
            {
                float curturn = joint[i].Angle1;
                // Steering is proportional: a wheel at Angle1 0.1 with turn 0 gets velocity -0.1,
                // and the unlimited FMax lets it reach that velocity.
                joint[i].SetParam(DJointParameters.Velocity, (turn - curturn) * 1);
                joint[i].SetParam(DJointParameters.FMax, float.MaxValue);
                joint[i].SetParam(DJointParameters.Velocity2, speed);
                joint[i].SetParam(DJointParameters.FMax2, FMAX);

                // Both bodies of every wheel joint are enabled again on each step, so the car
                // bodies never stay disabled.
                joint[i].Body1.Enable();
                joint[i].Body2.Enable();
            }

            // With doFast, which Initialize sets, the world takes ODE's faster iterative step.
            if (doFast)
            {
                space.NearCallback = callback;
                space.Collide(null);
                world.QuickStep(0.05f);

                // Contact joints belong only to the step they were made for; emptying the group
                // after the step keeps them from piling up across steps.
                contactgroup.Empty();
            }
            else
            {
                space.NearCallback = callback;
                space.Collide(null);
                world.Step(0.05f);

                contactgroup.Empty();
            }

            // Puts wall boxes to sleep once they stop moving; boxes that are already disabled are
            // skipped.
            for (i = 0; i < wb; i++)
            {
                b = wall_boxes[i].Body;
                if (b.IsEnabled)
                {
                    bool disable = true;
                    Vector3 lvel = b.LinearVelocity;
                    // Squared speed: for example, velocity (0.05, 0.05, 0.05) gives 0.0075, which
                    // is below the 0.008 threshold.
                    float lspeed = lvel.X * lvel.X
                        + lvel.Y * lvel.Y
                        + lvel.Z * lvel.Z;
                    if (lspeed > DISABLE_THRESHOLD)
                    {
                        disable = false;
                    }
                    Vector3 avel = b.AngularVelocity;
                    float aspeed = avel[0] * avel[0]
                        + avel[1] * avel[1]
                        + avel[2] * avel[2];
                    if (aspeed > DISABLE_THRESHOLD)
                    {
                        disable = false;
                    }
                    if (disable)
                    {
                        wb_stepsdis[i]++;
                    }
                    else
                    {
                        wb_stepsdis[i] = 0;
                    }
                    // A box needs DISABLE_STEPS + 1 = 11 quiet steps in a row before it is
                    // disabled.
                    if (wb_stepsdis[i] > DISABLE_STEPS)
                    {
                        b.Disable();
                    }
                }
            }
            UpdateDisplays();

        }

        public override void Initialize()
        {
            doFast = true;

            // ODE must be initialised and given thread data before ResetSimulation creates any
            // world, space or body.
            DOde.Initialize2(DOde.DInitializeOdeFlags.ManualThreadCleanup);
            DOde.AllocateDataForThread(DOde.DAllocateOdeDataFlags.MaskAll);

            // Quit has already disposed any earlier world, so zero counts make ResetSimulation
            // skip disposing it again.
            bodies = 0;
            joints = 0;
            boxes = 0;
            spheres = 0;
            ResetSimulation();
        }

        public override void Quit()
        {
            // The car joints and hidden bodies are not in a group or a space: they go first.
            for (int i = 0; i < joints; i++)
                joint[i].Dispose();
            foreach (IDisposable part in fixedParts)
                part.Dispose();
            fixedParts.Clear();
            shown.Clear();

            // The contact group, space and world are disposed in this order, and DOde.Close comes
            // only after every ODE object is gone.
            contactgroup.Dispose();

            space.Dispose();

            world.Dispose();

            DOde.Close();
        }

        /// <summary>
        /// No help lines are given for this demo.
        /// </summary>
        public override string[] GetHelpString()
        {
            return null;
        }
    }
}
