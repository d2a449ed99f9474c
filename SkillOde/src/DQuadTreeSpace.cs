/*
 * Creates an ODE quadtree space over the region given by center, extents and depth, nested in
 * space when one is given. If creating or registering throws, created stays false and the finally
 * block disposes whatever the base had set up.
 */
using System;
using System.Reflection;

namespace Skill.Ode
{
	[DefaultMember("Item")]
	public unsafe class DQuadTreeSpace:DSpace
	{
		public DQuadTreeSpace(DSpace space, DVector3 center, DVector3 extents, Int32 depth):base()
		{
			bool created = false;
			try
			{
				if ((space != null))
					this._SetPointer(Module1.dQuadTreeSpaceCreate(space._Space(), center._This, extents._This, depth), true);
				else
					this._SetPointer(Module1.dQuadTreeSpaceCreate(null, center._This, extents._This, depth), true);
				this._Container = space;
				// Listed by its parent, whose dispose then disowns it as ODE destroys it.
				space?.AddSpace(this);
				created = true;
			}
			finally
			{
				if (!created)
					base.Dispose(true);
			}
		}
	}
}
