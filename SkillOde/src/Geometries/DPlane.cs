/*
 * Wraps an ODE plane geom, with the plane stored as four numbers a, b, c, d. Normal, D and the D
 * setter share one cached DVector4 that is refilled from ODE on each use, and the SetParams
 * overloads and both setters end in dGeomPlaneSetParams. Every member skips the engine when
 * IsSpace is true.
 */
using System.Reflection;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DPlane : DGeometry
	{
		/// <summary>
		/// Creates the plane a*x + b*y + c*z = d in space (null: in no space).
		/// </summary>
		public DPlane(DSpace space, float a, float b, float c, float d)
			: base(space)
		{
			_Create(Module1.dCreatePlane(_SpaceOf(space), a, b, c, d));
		}

		internal DVector4 _Normal;
		protected override void CollectManagedMemory()
		{
			this._Normal = default(DVector4);
			base.CollectManagedMemory();
		}

        /// <summary>
        /// Returns the shared cache holding (a, b, c, d) with d at index 3, so the object changes
        /// on later reads; the setter takes all four values from value, d included.
        /// </summary>
        public DVector4 Normal
        {
            get
            {
                DVector4 ret;
                if (this.IsSpace)
                    ret = default(DVector4);
                else
                {
                    if ((_Normal == null))
                        _Normal = new DVector4();
                    Module1.dGeomPlaneGetParams(_Geom(), _Normal._This);
                    ret = _Normal;
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                    Module1.dGeomPlaneSetParams(_Geom(), value._This[0], value._This[1], value._This[2], value._This[3]);
            }
        }

        public float D
        {
            get
            {
                float ret;
                if (this.IsSpace)
                    ret = float.NaN;
                else
                {
                    if ((_Normal == null))
                        _Normal = new DVector4();
                    Module1.dGeomPlaneGetParams(_Geom(), _Normal._This);
                    ret = _Normal._This[3];
                }
                return ret;
            }
            // Reads the current parameters, replaces only d and writes all four back, so plane (0,
            // 0, 1, 2) with D = 5 becomes (0, 0, 1, 5).
            set
            {
                if (this.IsSpace)
                {
                }
                else
                {
                    if ((_Normal == null))
                        _Normal = new DVector4();
                    Module1.dGeomPlaneGetParams(_Geom(), _Normal._This);
                    _Normal._This[3] = value;
                    Module1.dGeomPlaneSetParams(_Geom(), _Normal._This[0], _Normal._This[1], _Normal._This[2], _Normal._This[3]);
                }
            }
        }

        public void SetParams(DVector4 normalAndD)
        {
            if (this.IsSpace)
            {
            }
            else
                Module1.dGeomPlaneSetParams(_Geom(), normalAndD._This[0], normalAndD._This[1], normalAndD._This[2], normalAndD._This[3]);
        }

        public void SetParams(DVector3 normal, float d)
        {
            if (this.IsSpace)
            {
            }
            else
                Module1.dGeomPlaneSetParams(_Geom(), normal._This[0], normal._This[1], normal._This[2], d);
        }

        public void SetParams(float a, float b, float c, float d)
        {
            if (this.IsSpace)
            {
            }
            else
                Module1.dGeomPlaneSetParams(_Geom(), a, b, c, d);
        }

        /// <summary>
        /// ODE computes d minus (a, b, c) dotted with the point: for plane (0, 0, 1, 0) the point
        /// (0, 0, -2) has depth 2, and points on the normal's side come out negative.
        /// </summary>
        public float PointDepth(DVector3 p)
        {
            float ret;
            if (this.IsSpace)
                ret = float.NaN;
            else
            {
                ret = Module1.dGeomPlanePointDepth(_Geom(), p._This[0], p._This[1], p._This[2]);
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
                ret = Module1.dGeomPlanePointDepth(_Geom(), x, y, z);
            }
            return ret;
        }
	}
}
