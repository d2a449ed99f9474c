/*
 * Wraps an ODE capsule geom; SetParams and both PointDepth overloads skip the engine when IsSpace
 * is true, with PointDepth returning NaN in that case. ODE reports point depth as positive inside
 * the capsule and negative outside.
 */
using System.Reflection;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DCapsule : DGeometry
	{
		/// <summary>
		/// Creates a capsule along Z in space (null: in no space).
		/// </summary>
		public DCapsule(DSpace space, float radius, float length)
			: base(space)
		{
			_Create(Module1.dCreateCapsule(_SpaceOf(space), radius, length));
		}

		public void SetParams(float radius, float length)
		{
			if (this.IsSpace)
			{
			}
			else
				Module1.dGeomCapsuleSetParams(_Geom(), radius, length);
		}

		public float PointDepth(DVector3 p)
		{
			float ret;
			if (this.IsSpace)
				ret = float.NaN;
			else
			{
				ret = Module1.dGeomCapsulePointDepth(_Geom(), p._This[0], p._This[1], p._This[2]);
			}
			return ret;
		}

		public float PointDepth(float x, float y, float z)
		{
			float ret;
			if (this.IsSpace)
				ret = float.NaN;
			else
			{
				ret = Module1.dGeomCapsulePointDepth(_Geom(), x, y, z);
			}
			return ret;
		}
	}
}
