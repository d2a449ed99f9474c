using System.Reflection;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DCylinder : DGeometry
	{
		/// <summary>
		/// Creates a cylinder along Z in space (null: in no space).
		/// </summary>
		public DCylinder(DSpace space, float radius, float length)
			: base(space)
		{
			_Create(Module1.dCreateCylinder(_SpaceOf(space), radius, length));
		}

		/// <summary>
		/// Sets radius and length; does nothing when the object is a space.
		/// </summary>
		public void SetParams(float radius, float length)
		{
			if (this.IsSpace)
			{
			}
			else
				Module1.dGeomCylinderSetParams(_Geom(), radius, length);
		}
	}
}
