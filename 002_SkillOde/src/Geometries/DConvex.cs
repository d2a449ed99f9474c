using System.Reflection;
using Skill.Ode.Native;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DConvex : DGeometry
	{
		/// <summary>
		/// The native pointer is not used here; the base is built with null.
		/// </summary>
		internal DConvex(dxGeom* instance):base(null)
		{
			bool created = false;
			try
			{
				// Registers with the parent space only when one has been set.
				if ((_Container != null))
					_Container.AddSpace(this);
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
