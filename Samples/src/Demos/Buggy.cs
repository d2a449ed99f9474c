/*
 * Simulates a three-wheeled car on a ground plane, with a tilted box partly sunk into the ground
 * as a ramp. The wheel at +X steers and is driven through joint[0]'s motors, and the other two
 * wheels have their steering axis locked. Each StepDemo applies key input, decays speed and
 * steering toward zero, and sets the motor targets. It then collides the hash space through
 * NearCallback to add contact joints to the group, steps the world by a fixed 0.05 and empties the
 * group, so contacts last one step. Initialize builds the world, bodies, joints and displays, and
 * Quit disposes them with the Ode holder last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Skill.Ode;
using Skill.Ode.Extension;
using Skill.Ode.Geometries;
using Skill.Ode.Joints;
using Samples.Common;

namespace Samples.Demos
{
    public class Buggy : OdeDemo
    {
        #region Consts
        /// <summary>
        /// Maximum number of contact points generated for one colliding pair.
        /// </summary>
        const int N = 10;
        const float LENGTH = 0.7f;	// chassis length
        const float WIDTH = 0.5f;	// chassis width
        const float HEIGHT = 0.2f;	// chassis height
        const float RADIUS = 0.18f;	// wheel radius

        const float STARTY = 0.5f;	// starting height of chassis
        const float CMASS = 1.0f;	// chassis mass
        const float WMASS = 0.2f;	// wheel mass

        #endregion

        const float MAXSPEED = 20.0f;
        const float STEPSPEED = 0.2f;
        /// <summary>
        /// π/16, about 0.196 rad, is the largest steering target the keys can set.
        /// </summary>
        const float MAXSTEER = MathHelper.Pi / 16.0f;

        /// <summary>
        /// Holds the world and the joint group into which each step's contact joints are created.
        /// </summary>
        Ode ode;
        DSpace space;
        DSpace car_space;

        MovableEntity<DBox> chassis;
        MovableEntity<DSphere>[] wheels;
        Entity<DPlane> ground;
        Entity<DBox> ground_box;
        DNearCallback callback;
        /// <summary>
        /// joint[1] and joint[2] get both axis-1 stops at 0 in Initialize, so they cannot turn.
        /// </summary>
        DHinge2[] joint = new DHinge2[3];   // joint[0] is the steering hinge


        /// <summary>
        /// Targets set by the keys and decayed every step.
        /// </summary>
        float speed, steer;

        void NearCallback(object data, DSpace o1, DSpace o2)
        {
            int i, n;

            bool aIsGround = (o1 == ground.Geometry || o1 == ground_box.Geometry);
            bool bIsGround = (o2 == ground.Geometry || o2 == ground_box.Geometry
               );

            // A wheel against the plane gives true XOR false, so contacts are generated. The plane
            // against the ramp box gives true XOR true, so the pair is skipped.
            if (!(aIsGround ^ bIsGround))
            {
                // Geom a and geom b are the same kind of body (ground or a wheel / the chassis), and shouldn't collide each other
                return;
            }

            DContactInfoArray contactsInfo = new DContactInfoArray(N);

            n = DGeometry.Collide(o1, o2, N, contactsInfo);
            if (n > 0)
            {
                for (i = 0; i < n; i++)
                {
                    DContactInfo ci = contactsInfo[i];

                    // Force-dependent slip in both friction directions, soft ERP/CFM for springy
                    // contacts, and the friction-pyramid approximation in both directions. Mu is
                    // set to infinity, so friction has no force cap.
                    ci.Surface.Mode = DSurfaceParametersMode.Slip1 | DSurfaceParametersMode.Slip2 | DSurfaceParametersMode.SoftERP | DSurfaceParametersMode.SoftCFM
                                      | DSurfaceParametersMode.Approx1_1 | DSurfaceParametersMode.Approx1_2;

                    ci.Surface.Mu = float.PositiveInfinity;
                    ci.Surface.Slip1 = 0.1f;
                    ci.Surface.Slip2 = 0.1f;
                    ci.Surface.SoftErp = 0.5f;
                    ci.Surface.SoftCfm = 0.3f;

					// Created in ode.Group, so Group.Empty after the step removes every contact
					// from this step.
					DContact c = new DContact(ode.World, ode.Group, ci);
					c.Attach(ci.Geom.Geom1.Body, ci.Geom.Geom2.Body);
                }
            }
        }
        public Buggy(DemoFramework framework)
            : base(framework)
        {
            callback = NearCallback;
			
            // Down raises speed by STEPSPEED up to MAXSPEED, Up lowers it to -MAXSPEED, Left and
            // Right move steer by 0.02 within ±MAXSTEER, and Space zeroes both.
            mapper.MapKeyDown(Keys.Down, delegate
            {
                speed += STEPSPEED;
                if (speed > MAXSPEED)
                    speed = MAXSPEED;
            });

            mapper.MapKeyDown(Keys.Up, delegate
            {
                speed -= STEPSPEED;
                if (speed < -MAXSPEED)
                    speed = -MAXSPEED;
            });

            mapper.MapKeyDown(Keys.Left, delegate
            {
                steer -= 0.02f;
                if (steer < -MAXSTEER)
                    steer = -MAXSTEER;
            });
            mapper.MapKeyDown(Keys.Right, delegate
            {
                steer += 0.02f;
                if (steer > MAXSTEER)
                    steer = MAXSTEER;
            });
            mapper.MapKeyDown(Keys.Space, delegate
            {
                steer = 0;
                speed = 0;
            });
        }

        public override void StepDemo(GameTime gameTime)
        {
            // The demo's own bindings read the keyboard state the framework captured this frame.
            mapper.Update(ref Framework.Keyboard);

            // Steering returns toward zero by 0.01 per step and is clamped so it never crosses
            // zero. For example, 0.005 would become -0.005 and is set to 0.
            if (steer > 0)
            {
                steer -= 0.01f;
                if (steer < 0)
                    steer = 0;
            }
            else if (steer < 0)
            {
                steer += 0.01f;
                if (steer > 0)
                    steer = 0;
            }

            // Speed decays by 0.05 per step toward zero in the same way.
            if (speed > 0)
            {
                speed -= 0.05f;
                if (speed < 0)
                    speed = 0;
            }
            else if (speed < 0)
            {
                speed += 0.05f;
                if (speed > 0)
                    speed = 0;
            }

            // Axis 2 is the wheel's spin axis. Its motor targets -speed with a force limit of 0.1.
            joint[0].SetParam(DJointParameters.Velocity2, -speed);
            joint[0].SetParam(DJointParameters.FMax2, 0.1f);
            // Proportional steering: the error between the target and the current axis-1 angle is
            // clamped to ±0.1, then scaled by 10. With steer 0.15 and angle 0.02, the error 0.13
            // clamps to 0.1 and gives velocity 1.0. With steer 0.05 and angle 0.04, it gives 0.1.
            float v = steer - joint[0].Angle1;

            if (v > 0.1)
                v = 0.1f;
            if (v < -0.1)
                v = -0.1f;
            v *= 10.0f;

            joint[0].SetParam(DJointParameters.Velocity, v);
            joint[0].SetParam(DJointParameters.FMax, 0.2f);
            // Limits the steering hinge to ±0.75 rad.
            joint[0].SetParam(DJointParameters.LoStop, -0.75f);
            joint[0].SetParam(DJointParameters.HiStop, 0.75f);
            joint[0].SetParam(DJointParameters.FudgeFactor, 0.1f);

            space.NearCallback = callback;
            // Candidate pairs from the hash space go through NearCallback.
            space.Collide(null);
            // The step is a fixed 0.05, independent of the frame's elapsed time.
            ode.World.Step(0.05f);
            ode.Group.Empty();
            // Copies each body's pose to its display.
            chassis.UpdateDisplay();
            wheels[0].UpdateDisplay();
            wheels[1].UpdateDisplay();
            wheels[2].UpdateDisplay();
        }

        public override void Initialize()
        {
            Framework.Camera.Position = new Vector3(2, 2, 3);
            Framework.Camera.Yaw = MathHelper.Pi / 6f;
            Framework.Camera.Pitch = -MathHelper.Pi / 9f;

            ode = new Ode();
            // Gravity is a weak -0.5 along Y.
            ode.World.Gravity = new DVector3(0, -0.5f, 0);

            space = new DHashSpace(null);
            // Plane with normal (0,1,0) and offset 0, i.e. y = 0. Its 0.1-thick display is lowered
            // by 0.05, so the display's top face lies at y = 0.
            ground = new Entity<DPlane>(ode.World, new DPlane(space, 0.0f, 1.0f, 0.0f, 0.0f));
            ground.Display = new DisplayBox(Framework.GraphicsDevice, Color.LightGray,
                                    Matrix.CreateTranslation(0.0f, -0.05f, 0.0f),
                                    new Vector3(100.0f, 0.1f, 100.0f));
            Framework.Add(ground.Display);
            // Created with no space, so it collides only after car_space.Add below.
            chassis = new MovableEntity<DBox>(ode.World, new DBox(null, LENGTH, HEIGHT, WIDTH));
            chassis.Body.Position = new DVector3(0, STARTY, 0);
            DMass m = new DMass();
            // Box inertia for the chassis dimensions, with the total mass set to CMASS.
            m.SetBox(CMASS, LENGTH, HEIGHT, WIDTH);
            m.Adjust(CMASS);
            chassis.Body.Mass = m;
            chassis.Display = new DisplayBox(Framework.GraphicsDevice, Color.Blue, chassis.Geometry.Lengths.ToXna());
            Framework.Add(chassis.Display);

            DQuaternion Q = DQuaternion.FromAxisAndAngle(1, 0, 0, (float)(MathHelper.Pi / 2.0));

            // The same DMass is reused as a sphere and rescaled to WMASS 0.2 before it is assigned
            // to all three wheels.
            m.SetSphere(CMASS, RADIUS);
            m.Adjust(WMASS);

            wheels = new MovableEntity<DSphere>[3];
            for (int i = 0; i < 3; i++)
            {
                wheels[i] = new MovableEntity<DSphere>(ode.World, new DSphere(null, RADIUS));
                wheels[i].Body.Quaternion = Q;
                wheels[i].Body.Mass = m;
            }
            // One wheel is centred at x = +0.35. The other two are at x = -0.35 with z = ±0.25
            // (half of WIDTH). All sit at y = 0.4, below the chassis start height of 0.5.
            wheels[0].Body.Position = new DVector3(0.35f, 0.4f, 0);
            wheels[1].Body.Position = new DVector3(-0.35f, 0.4f, WIDTH * 0.5f);
            wheels[2].Body.Position = new DVector3(-0.35f, 0.4f, -WIDTH * 0.5f);
            for (int i = 0; i < 3; i++)
            {
				wheels[i].Display = new DisplayCylinder(Framework.GraphicsDevice, Color.Green, wheels[i].Geometry.Radius, 0.02f);
                Framework.Add(wheels[i].Display);
            }

            for (int i = 0; i < 3; i++)
            {
                // Each hinge is anchored at its wheel's centre. Axis 1 is vertical for steering
                // and axis 2 lies along Z for spin.
                joint[i] = new DHinge2(ode.World, null);
                joint[i].Attach(chassis.Body, wheels[i].Body);
                DVector3 a = wheels[i].Body.Position;
                joint[i].Anchor1 = new DVector3(a.X, a.Y, a.Z);
                joint[i].Axis1 = new DVector3(0, 1, 0);
                joint[i].Axis2 = new DVector3(0, 0, 1);
            }

            for (int i = 0; i < 3; i++)
            {
                // Suspension softness along axis 1 for all three joints.
                joint[i].SetParam(DJointParameters.SuspensionERP, 0.4f);
                joint[i].SetParam(DJointParameters.SuspensionCFM, 0.8f);
            }

            for (int i = 1; i < 3; i++)
            {
                // Equal zero stops lock the steering of the two wheels at -X.
                joint[i].SetParam(DJointParameters.LoStop, 0);
                joint[i].SetParam(DJointParameters.HiStop, 0);
            }

            // Nested inside space, and holding the chassis and the wheels. CleanupMode 0 leaves
            // these geometries to be disposed by their entities in Quit.
            car_space = new DSimpleSpace(space);
            car_space.CleanupMode = 0;
            car_space.Add(chassis.Geometry);
            car_space.Add(wheels[0].Geometry);
            car_space.Add(wheels[1].Geometry);
            car_space.Add(wheels[2].Geometry);

            // A 2×1×1.5 box centred at y = -0.34, so only about 0.16 of it rises above the plane.
            // It is tilted 0.15 rad about Z to form a ramp.
            ground_box = new Entity<DBox>(ode.World, new DBox(space, 2, 1.0f, 1.5f));
            DMatrix3 R = DMatrix3.FromAxisAndAngle(0, 0, 1, 0.15f);
            DVector3 pos = new DVector3(2.0f, -0.34f, 0.0f);
            ground_box.Geometry.Position = pos;
            ground_box.Geometry.Rotation = R;

            // The display takes the box's world matrix, so it shows the same tilt and position.
            ground_box.Display = new DisplayBox(Framework.GraphicsDevice, Color.Gray,
                                             ground_box.Geometry.WorldMatrix.ToXna(),
                                             ground_box.Geometry.Lengths.ToXna());
            Framework.Add(ground_box.Display);
        }

        /// <summary>
        /// The bodies and their geometries go first, then car_space, the static entities, the
        /// joints and the top space. The Ode holder is disposed last, which disposes the world and
        /// group and may close ODE.
        /// </summary>
        public override void Quit()
        {
            chassis.Dispose();
            wheels[0].Dispose();
            wheels[1].Dispose();
            wheels[2].Dispose();
            car_space.Dispose();
            ground.Dispose();
            ground_box.Dispose();

            joint[0].Dispose();
            joint[1].Dispose();
            joint[2].Dispose();

            space.Dispose();
            ode.Dispose();
        }
		
        public override string[] GetHelpString()
        {
            return new string[]
            {
                "Press: Up to increase speed.",
                "            Down to decrease speed.",
                "            Left to steer left.",
                "            Right to steer right.",
                "            Space to reset speed and steering.",
            };
        }
    }
}
