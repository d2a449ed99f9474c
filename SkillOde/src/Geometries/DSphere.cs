/*
 * Wraps an ODE sphere geom whose radius and point depth are read from and written to the engine
 * directly, with NaN returned and writes skipped when IsSpace is true.
 */
using System.Reflection;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DSphere : DGeometry
	{
		/// <summary>
		/// Creates a sphere of the given radius in space (null: in no space).
		/// </summary>
		public DSphere(DSpace space, float radius)
			: base(space)
		{
			_Create(Module1.dCreateSphere(_SpaceOf(space), radius));
		}

        public float Radius
        {
            get
            {
                float ret;
                if (this.IsSpace)
                    ret = float.NaN;
                else
                {
                    ret = Module1.dGeomSphereGetRadius(_Geom());
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                    Module1.dGeomSphereSetRadius(_Geom(), value);
            }
        }

		/// <summary>
		/// ODE returns the radius minus the distance to the centre, so radius 2 and a point 0.5
		/// away give 1.5, and outside points come out negative.
		/// </summary>
		public float PointDepth(DVector3 p)
		{
			float ret;
			if (this.IsSpace)
				ret = float.NaN;
			else
			{
				ret = Module1.dGeomSpherePointDepth(_Geom(), p._This[0], p._This[1], p._This[2]);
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
				ret = Module1.dGeomSpherePointDepth(_Geom(), x, y, z);
			}
			return ret;
		}
	}
}
