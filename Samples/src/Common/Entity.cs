using System;
using Microsoft.Xna.Framework;
using Skill.Ode;
using Skill.Ode.Geometries;
using Skill.Ode.Extension;

namespace Samples.Common
{

	/// <summary>
	/// Represents an Entity containing a Geometry and its display
	/// </summary>
	/// <typeparam name="T">The Gemetry type. Has to inherit DGeometry</typeparam>
	public partial class Entity<T> : IDisposable 
		where T: DGeometry
	{
		/// <summary>
		/// Gets the geometry
		/// </summary>
		public T Geometry { get; protected set; }

		/// <summary>
		/// Gets the world of the entity
		/// </summary>
		public DWorld World { get; private set; }

		/// <summary>
		/// DisplayGeometry of the entity
		/// </summary>
		public DisplayGeometry Display { get; set; }

		/// <summary>
		/// Creates a new Entity for a geometry
		/// </summary>
		/// <param name="world">The world.</param>
		/// <param name="geometry">The geometry.</param>
		public Entity(DWorld world, T geometry)
		{
			// Both arguments are required; a null for either is rejected before any state is set.
			if (world == null)
			{
				throw new System.ArgumentNullException("World of entity can not be null");
			}
			if (geometry == null)
			{
				throw new System.ArgumentNullException("Geometry of entity can not be null");
			}

			World = world;
			Geometry = geometry;
			// Display is optional, and UpdateDisplay does nothing until one is assigned.
			Display = null;
		}

		/// <summary>
		/// Updates the display.
		/// </summary>
		public void UpdateDisplay()
		{
			// Copies the geometry's current world matrix, so call it after each simulation step.
			if(Display != null)
				Display.Transform = Geometry.WorldMatrix.ToXna();
		}

		/// <summary>
		/// Disposes the geometry.
		/// </summary>
		public virtual void Dispose()
		{
			if (Geometry != null)
				Geometry.Dispose();
			Geometry = null;
		}
	}
}
