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
	/// Balls dropped into a basket, a triangle mesh with a floor and four walls.
	/// </summary>
	public class Basket : OdeDemo
	{
		const int NUM = 6; // number of balls
		const float RADIUS = 0.2f;
		const float MASS = 1.0f;

		/// <summary>
		/// The basket, with Z up as ODE's demos write meshes: a 2 x 2 floor at z = 0 and walls up
		/// to z = 1. Each triangle is counter-clockwise seen from inside the basket.
		/// </summary>
		static readonly float[] BasketVertices =
		{
			-1, -1, 0,   1, -1, 0,   1, 1, 0,   -1, 1, 0,
			-1, -1, 1,   1, -1, 1,   1, 1, 1,   -1, 1, 1,
		};
		static readonly uint[] BasketIndices =
		{
			0, 1, 2,   0, 2, 3,   // floor
			0, 4, 5,   0, 5, 1,   // wall at y = -1
			1, 5, 6,   1, 6, 2,   // wall at x = 1
			2, 6, 7,   2, 7, 3,   // wall at y = 1
			3, 7, 4,   3, 4, 0,   // wall at x = -1
		};

		private Ode ode;
		private DSpace space;
		private DNearCallback callback;
		private MovableEntity<DSphere>[] balls = new MovableEntity<DSphere>[NUM];
		private Entity<DTriMesh> basket;
		private DTriMeshData basketData;
		private DVertexBuffer vertexBuffer;
		private DIndexBuffer indexBuffer;

		private DContactInfoArray contact;

		public Basket(DemoFramework framework)
			: base(framework)
		{
			callback = new DNearCallback(NearCallback);
		}

		private void NearCallback(object data, DSpace o1, DSpace o2)
		{
			DBody b1 = o1.Body;
			DBody b2 = o2.Body;

			// Up to four contacts a pair, so a ball keeps its footing where two triangles meet.
			int n = DGeometry.Collide(o1, o2, 4, contact);
			for (int i = 0; i < n; i++)
			{
				contact[i].Surface.Mode = DSurfaceParametersMode.Bounce;
				contact[i].Surface.Mu = 0.5f;
				contact[i].Surface.Bounce = 0.3f;
				contact[i].Surface.BounceVelocity = 0.1f;
				DContact cjoint = new DContact(ode.World, ode.Group, contact[i]);
				cjoint.Attach(b1, b2);
			}
		}

		public override void StepDemo(GameTime gameTime)
		{
			space.NearCallback = callback;
			space.Collide(null);
			ode.World.Step(0.05f);
			ode.Group.Empty();

			for (int i = 0; i < balls.Length; i++)
			{
				balls[i].UpdateDisplay();
			}
		}

		public override void Initialize()
		{
			Framework.Camera.Position = new Vector3(0, 3, 4);

			contact = new DContactInfoArray(4);
			ode = new Ode();
			space = new DHashSpace();
			ode.World.Gravity = new DVector3(0, -0.5f, 0);

			// Y is up here: swapping Z and Y mirrors the mesh, so the winding is turned back.
			float[] vertices = (float[])BasketVertices.Clone();
			uint[] indices = (uint[])BasketIndices.Clone();
			Helper.ChangeZToY(vertices);
			Helper.ChangeClockWise(indices);

			vertexBuffer = new DVertexBuffer(vertices.Length / 3);
			vertexBuffer.SetData(vertices);
			indexBuffer = new DIndexBuffer(indices.Length / 3);
			indexBuffer.SetData(indices);
			basketData = new DTriMeshData(vertexBuffer, indexBuffer);
			basket = new Entity<DTriMesh>(ode.World, new DTriMesh(space, basketData));

			float[] normals = new float[vertices.Length];
			for (int i = 1; i < normals.Length; i += 3)
				normals[i] = 1;
			basket.Display = new DisplayTriMesh(Framework.GraphicsDevice, Color.LightGray, vertices, indices, normals);
			Framework.Add(basket.Display);

			DMass mass = new DMass();
			mass.SetSphereTotal(MASS, RADIUS);

			for (int i = 0; i < NUM; i++)
			{
				// Dropped one above the other, a little apart, over the middle of the basket.
				balls[i] = new MovableEntity<DSphere>(ode.World, new DSphere(space, RADIUS));
				balls[i].Body.Position = new DVector3(0.1f * (i % 3) - 0.1f, 1.5f + i * 0.5f, 0.1f * (i % 2));
				balls[i].Body.Mass = mass;
				balls[i].Display = new DisplaySphere(Framework.GraphicsDevice, Color.Gold, RADIUS);
				Framework.Add(balls[i].Display);
			}
			mass.Dispose();
		}

		public override void Quit()
		{
			foreach (MovableEntity<DSphere> b in balls)
				b.Dispose();
			basket.Dispose();
			basketData.Dispose();
			indexBuffer.Dispose();
			vertexBuffer.Dispose();
			contact.Dispose();
			space.Dispose();
			ode.Dispose();
		}
	}
}
