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
	public class Chain2 : OdeDemo
	{
		const int NUM = 10; // number of boxes
		const float SIDE = 0.2f;	// side length of a box
		const float MASS = 1.0f;
		const float RADIUS = 0.1732f;

		private Ode ode;
		private DSimpleSpace space;
		private DNearCallback callback;
		private MovableEntity<DBox>[] boxes = new MovableEntity<DBox>[NUM];
		private DBall[] joint = new DBall[NUM - 1];
		private double angle;

		private DContactInfoArray contact;

		/// <summary>
		/// Initializes a new instance of the <see cref="Chain2"/> class.
		/// </summary>
		/// <param name="framework">The framework.</param>
		public Chain2(DemoFramework framework)
			: base(framework)
		{
			callback = new DNearCallback(NearCallback);
		}

		private void NearCallback(object data, DSpace o1, DSpace o2)
		{
			DBody b1 = o1.Body;
			DBody b2 = o2.Body;

			// Boxes joined by a ball joint are skipped so neighbours in the chain do not push each
			// other apart.
			if (b1 != null && b2 != null && DJoint.AreConnected(b1, b2))
			{
				return;
			}

			contact[0].Surface.Mode = DSurfaceParametersMode.Approx0;
			// In ODE, a maximal Mu gives contacts with no sliding.
			contact[0].Surface.Mu = float.MaxValue;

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
			boxes[boxes.Length - 1].Body.AddForce(0, (float)(1.5 * (Math.Sin(angle) + 1.0)), 0);

			// Contacts must be created, stepped and emptied in this order. Each contact joint
			// lives for exactly one step.
			space.NearCallback = callback;
			// find collisions and add contact joints
			space.Collide(null);
			// step the simulation
			ode.World.Step(0.05f);
			// remove all contact joints
			ode.Group.Empty();

			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].UpdateDisplay();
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
			ode.World.CFM = 1e-5f;
			ode.World.Gravity = new DVector3(0,-0.5f,0);

			space = new DSimpleSpace();
			new DPlane(space, 0,1,0,0); // ground

			/********** Display-only ground*********/

			var dbox1 = new DisplayBox(Framework.GraphicsDevice, Color.LightGray, Matrix.CreateTranslation(0, -0.05f, 0), new Vector3(100,0.1f,100));
			Framework.Add(dbox1);

			/***********************************/

			DMass mass = new DMass();
			// Density 1 sets the box's inertia shape, then Adjust scales the total mass to MASS.
			mass.SetBox(1f, SIDE, SIDE, SIDE);
			mass.Adjust(MASS);




			for (int i = 0; i < NUM; i++)
			{
				boxes[i] = new MovableEntity<DBox>(ode.World, new DBox(space, SIDE, SIDE, SIDE));
				float x = i * SIDE;
				// Box i sits at (0.2i, 0.2i + 0.4, 0.2i), so box 0 is at (0, 0.4, 0) and box 9 is
				// at (1.8, 2.2, 1.8).
				boxes[i].Body.Position = new DVector3(x, x + 0.4f, x); // position boxes diagonally
				// set parameters for drawing the body
				boxes[i].Body.Mass = mass;


				boxes[i].Display = new DisplayBox(Framework.GraphicsDevice, Color.Gold, new Vector3(SIDE, SIDE, SIDE));
				Framework.Add(boxes[i].Display);
			}
			// Make ball joints to hold the system together.
			// joints make HUGE errors because the bodies are so heavy!
			// if joints are used, CFM MUST be 1e-5 at least.
			for (int i = 0; i < NUM - 1; i++)
			{
				joint[i] = new DBall(ode.World);
				joint[i].Attach(boxes[i].Body, boxes[i + 1].Body);
				float x = (i + 0.5f) * SIDE;
				// Joint i lies halfway between boxes i and i + 1. For example, joint 0 is at (0.1,
				// 0.5, 0.1).
				joint[i].Anchor1 = new DVector3(x, x + 0.4f, x); // position the joint between the boxes
			}
		}

		public override void Quit()
		{
			// Bodies and joints are released before the space and the world that hold them.
			foreach (MovableEntity<DBox> box in boxes)
				box.Dispose();
			foreach (DBall j in joint)
				j.Dispose();
			contact.Dispose();
			space.Dispose();
			ode.Dispose();
		}

	}
}
