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
	/// <summary>
	/// Two boxes joined like a door by an upright hinge on the ground; a force that swings from side
	/// to side pushes the far end of the second box, which turns about the hinge.
	/// </summary>
	public class Hinge : OdeDemo
	{
		const float SIDE = 0.4f;	// side length of a box
		const float MASS = 1.0f;

		private Ode ode;
		private DSpace space;
		private DNearCallback callback;
		private MovableEntity<DBox>[] boxes = new MovableEntity<DBox>[2];
		private DHinge joint;
		private double angle;

		private DContactInfoArray contact;

		public Hinge(DemoFramework framework)
			: base(framework)
		{
			callback = new DNearCallback(NearCallback);
		}

		private void NearCallback(object data, DSpace o1, DSpace o2)
		{
			DBody b1 = o1.Body;
			DBody b2 = o2.Body;

			// The two hinged boxes do not collide with each other.
			if (b1 != null && b2 != null && DJoint.AreConnected(b1, b2))
			{
				return;
			}

			contact[0].Surface.Mode = DSurfaceParametersMode.Approx0;
			contact[0].Surface.Mu = 0.1f;

			if (DGeometry.Collide(o1, o2, 1, contact) > 0)
			{
				DContact cjoint = new DContact(ode.World, ode.Group, contact[0]);
				cjoint.Attach(b1, b2);
			}
		}

		public override void StepDemo(GameTime gameTime)
		{
			angle += 0.05;
			// Pushes the free end of the second box one way and then the other.
			boxes[1].Body.AddForceAtRelativePosition(0, 0, (float)(0.5 * Math.Sin(angle)), SIDE / 2, 0, 0);

			space.NearCallback = callback;
			space.Collide(null);
			ode.World.Step(0.05f);
			ode.Group.Empty();

			for (int i = 0; i < boxes.Length; i++)
			{
				boxes[i].UpdateDisplay();
			}
		}

		public override void Initialize()
		{
			angle = 0;

			Framework.Camera.Position = new Vector3(0.5f, 1, 3);

			contact = new DContactInfoArray(1);
			ode = new Ode();
			space = new DHashSpace();
			ode.World.Gravity = new DVector3(0, -0.5f, 0);

			new DPlane(space, 0, 1, 0, 0); // ground

			var ground = new DisplayBox(Framework.GraphicsDevice, Color.LightGray, Matrix.CreateTranslation(0, -0.05f, 0), new Vector3(100, 0.1f, 100));
			Framework.Add(ground);

			DMass mass = new DMass();
			mass.SetBox(1f, SIDE, SIDE, SIDE);
			mass.Adjust(MASS);

			for (int i = 0; i < boxes.Length; i++)
			{
				// Side by side along X, resting on the ground.
				boxes[i] = new MovableEntity<DBox>(ode.World, new DBox(space, SIDE, SIDE, SIDE));
				boxes[i].Body.Position = new DVector3(i * SIDE, SIDE / 2, 0);
				boxes[i].Body.Mass = mass;
				boxes[i].Display = new DisplayBox(Framework.GraphicsDevice, i == 0 ? Color.Gold : Color.Blue, new Vector3(SIDE, SIDE, SIDE));
				Framework.Add(boxes[i].Display);
			}

			// The hinge runs upright along the front edge the two boxes share.
			joint = new DHinge(ode.World, null);
			joint.Attach(boxes[0].Body, boxes[1].Body);
			joint.Anchor1 = new DVector3(SIDE / 2, SIDE / 2, SIDE / 2);
			joint.Axis = new DVector3(0, 1, 0);
		}

		public override void Quit()
		{
			foreach (MovableEntity<DBox> b in boxes)
				b.Dispose();
			joint.Dispose();
			contact.Dispose();
			space.Dispose();
			ode.Dispose();
		}
	}
}
