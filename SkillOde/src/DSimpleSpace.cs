using System.Reflection;

namespace Skill.Ode
{
	[DefaultMember("Item")]
	public unsafe class DSimpleSpace:DSpace
	{
		/// <summary>
		/// Creates a top-level space.
		/// </summary>
		public DSimpleSpace():this(null)
		{
		}

		/// <summary>
		/// Creates a space inside space, or a top-level one when space is null; on failure the
		/// partial object is disposed.
		/// </summary>
		public DSimpleSpace(DSpace space):base()
		{
			bool created = false;
			try
			{
				if ((space != null))
					this._SetPointer(Module1.dSimpleSpaceCreate(space._Space()), true);
				else
					this._SetPointer(Module1.dSimpleSpaceCreate(null), true);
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
