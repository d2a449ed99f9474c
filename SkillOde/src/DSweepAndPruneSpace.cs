/*
 * Creates an ODE sweep-and-prune space, nested in space when one is given, with the axis order
 * cast to int and handed to the engine unchanged. On any throw before created is set, the finally
 * block disposes the partly built space.
 */
using System.Reflection;

namespace Skill.Ode
{
	[DefaultMember("Item")]
	public unsafe class DSweepAndPruneSpace:DSpace
	{
		public DSweepAndPruneSpace(DSpace space, SapAxes axisorder):base()
		{
			bool created = false;
			try
			{
				if ((space != null))
					this._SetPointer(Module1.dSweepAndPruneSpaceCreate(space._Space(), (int)axisorder), true);
                else
					this._SetPointer(Module1.dSweepAndPruneSpaceCreate(null, (int)axisorder), true);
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

		public enum SapAxes
		{
			ZYX = 6,
			ZXY = 18,
			YZX = 9,
			YXZ = 33,
			XZY = 24,
			XYZ = 36,
		}
	}
}
