using Microsoft.Xna.Framework;
using Skill.Ode;
using Skill.Ode.Geometries;

namespace Samples.Common
{
	/// <summary>
	/// Represents an dynamic Entity containing a Geometry and a Body
	/// </summary>
	/// <typeparam name="T">The geometry type</typeparam>
	public class MovableEntity<T> : Entity<T>
		where T: DGeometry
	{
		/// <summary>
		/// Gets the Body
		/// </summary>
		public DBody Body { get; protected set; }

		/// <summary>
		/// Creates a new Entyity with a body
		/// </summary>
		/// <param name="world">The world.</param>
		/// <param name="geometry">The geometry.</param>
		public MovableEntity(DWorld world, T geometry) : base(world, geometry)
		{
			// The body is created in the same world the entity was given.
			Body = new DBody(World);
			// Binding the geometry to the body makes the collision shape move with the simulated
			// body.
			Geometry.Body = Body;
		}
		
		/// <summary>
		/// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
		/// </summary>
		public override void Dispose()
		{
			if(Body != null)
				Body.Dispose();
			// Clearing the reference stops a second Dispose from disposing the body twice.
			Body = null;
			base.Dispose();
		}

	
	}
}
