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

		/// <summary>
		/// Ignored silently when the object is a space.
		/// </summary>
		public void SetParams(float radius, float length)
		{
			if (this.IsSpace)
			{
			}
			else
				Module1.dGeomCapsuleSetParams(_Geom(), radius, length);
		}

		/// <summary>
		/// Depth query against the capsule; NaN when this object is a space.
		/// </summary>
		public float PointDepth(DVector3 p)
		{
			float ret;
			if (this.IsSpace)
				ret = float.NaN;
			else
			{
				var _result12592 = Module1.dGeomCapsulePointDepth(_Geom(), p._This[0], p._This[1], p._This[2]);
				ret = (float)_result12592;
				;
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
				var _result12593 = Module1.dGeomCapsulePointDepth(_Geom(), x, y, z);
				ret = (float)_result12593;
				;
			}
			return ret;
		}
	}
}
