using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Skill.Ode;
using Skill.Ode.Joints;
using Skill.Ode.Geometries;
using Skill.Ode.Extension;
using Samples.Common;

namespace Samples.Demos
{
	public class Chain1 : OdeDemo
	{
		const int NUM = 10; // number of boxes
		const float SIDE = 0.2f;	// side length of a box
		const float MASS = 1.0f;
		const float RADIUS = 0.1732f;

		private Ode ode;
		private DSpace space;
		private DNearCallback callback;
		private MovableEntity<DSphere>[] spheres = new MovableEntity<DSphere>[NUM];
		private DBall[] joint = new DBall[NUM - 1];
		private double angle;

		private DContactInfoArray contact;


		/// <summary>
		/// Initializes a new instance of the <see cref="Chain1"/> class.
		/// </summary>
		/// <param name="framework">The framework.</param>
		public Chain1(DemoFramework framework)
			: base(framework)
		{
			callback = new DNearCallback(NearCallback);
		}

		private void NearCallback(object data, DSpace o1, DSpace o2)
		{
			DBody b1 = o1.Body;
			DBody b2 = o2.Body;

			// Spheres joined by a ball joint are skipped so neighbours in the chain do not push
			// each other apart.
			if (b1 != null && b2 != null && DJoint.AreConnected(b1, b2))
			{
				return;
			}

			contact[0].Surface.Mode = DSurfaceParametersMode.Approx0;
			// Low friction lets the spheres slide on the ground and on each other.
			contact[0].Surface.Mu = 0.1f;
			contact[0].Surface.Mu2 = 0;

			// At most one contact point is generated per pair of geometries.
			if (DGeometry.Collide(o1, o2, 1, contact) > 0)
			{
				DContact cjoint = new DContact(ode.World, ode.Group, contact[0]);
				// The ground plane has no body, so b1 or b2 may be null; ODE then attaches the
				// contact to the static environment.
				cjoint.Attach(b1, b2);
			}
		}

		/// <summary>
		/// Steps the demo.
		/// </summary>
		/// <param name="gameTime"></param>
		public override void StepDemo(GameTime gameTime)
		{
			angle += 0.05;
			// The force is 1.5 * (sin + 1), so it ranges from 0 to 3 and never pulls down. At 0.05
			// per step, one swing takes about 126 steps.
			spheres[spheres.Length - 1].Body.AddForce(0, (float)(1.5 * (Math.Sin(angle) + 1.0)), 0);

			// Contacts must be created, stepped and emptied in this order. Each contact joint
			// lives for exactly one step.
			space.NearCallback = callback;
			// find collisions and add contact joints
			space.Collide(null);
			// step the simulation
			ode.World.Step(0.05f);
			// remove all contact joints
			ode.Group.Empty();

			for (int i = 0; i < spheres.Length; i++)
			{
				spheres[i].UpdateDisplay();
			}

		}

		/// <summary>
		/// Initializes the demo
		/// </summary>
		public override void Initialize()
		{
			angle = 0;

			Framework.Camera.Position = new Vector3(1, 1, 5);

			contact = new DContactInfoArray(1);
			ode = new Ode();
			space = new DHashSpace();
			ode.World.Gravity = new DVector3(0,-0.5f,0);
			
			new DPlane(space, 0,1,0,0); // ground

			/********** Display-only ground*********/

			var dbox1 = new DisplayBox(Framework.GraphicsDevice, Color.LightGray, Matrix.CreateTranslation(0, -0.05f, 0), new Vector3(100,0.1f,100));
			Framework.Add(dbox1);

			/***********************************/

			DMass mass = new DMass();
			// Density 1 sets the inertia shape, then Adjust scales the total mass to MASS.
			mass.SetBox(1f, SIDE, SIDE, SIDE);
			mass.Adjust(MASS);




			for (int i = 0; i < NUM; i++)
			{
				// Neighbouring centres are sqrt(3) * 0.2, about 0.3464 apart, which is twice
				// RADIUS, so adjacent spheres just touch.
				spheres[i] = new MovableEntity<DSphere>(ode.World, new DSphere(space, RADIUS));
				float x = i * SIDE;
				// Sphere i sits at (0.2i, 0.2i + 0.4, 0.2i), so sphere 9 is at (1.8, 2.2, 1.8).
				spheres[i].Body.Position = new DVector3(x, x + 0.4f, x); // position boxes diagonally
				// set parameters for drawing the body
				spheres[i].Body.Mass = mass;

				spheres[i].Display = new DisplaySphere(Framework.GraphicsDevice, Color.Gold, RADIUS);
				Framework.Add(spheres[i].Display);
			}
			// Make ball joints to hold the system together.
			// joints make HUGE errors because the bodies are so heavy!
			// if joints are used, CFM MUST be 1e-5 at least.
			for (int i = 0; i < NUM - 1; i++)
			{
				joint[i] = new DBall(ode.World);
				joint[i].Attach(spheres[i].Body, spheres[i + 1].Body);
				float x = (i + 0.5f) * SIDE;
				// Joint i lies halfway between spheres i and i + 1. For example, joint 0 is at
				// (0.1, 0.5, 0.1).
				joint[i].Anchor1 = new DVector3(x, x + 0.4f, x); // position the joint between the boxes
			}
		}

		public override void Quit()
		{
			// Bodies and joints are released before the space and the world that hold them.
			foreach (MovableEntity<DSphere> s in spheres)
				s.Dispose();
			foreach (DBall j in joint)
				j.Dispose();
			contact.Dispose();
			space.Dispose();
			ode.Dispose();
		}

	}
}
