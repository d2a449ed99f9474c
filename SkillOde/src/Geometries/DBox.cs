/*
 * Wraps an ODE box geom; every member first checks IsSpace and, when it is true, returns null or
 * NaN or does nothing instead of calling the engine.
 */
using System.Reflection;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DBox : DGeometry
	{
		/// <summary>
		/// Creates a box with the given side lengths in space (null: in no space).
		/// </summary>
		public DBox(DSpace space, float lx, float ly, float lz)
			: base(space)
		{
			_Create(Module1.dCreateBox(_SpaceOf(space), lx, ly, lz));
		}

		internal DVector3 _Lengths;
		protected override void CollectManagedMemory()
		{
			this._Lengths = default(DVector3);
			base.CollectManagedMemory();
		}

        /// <summary>
        /// Each get refreshes and returns the same cached DVector3, so a value held from an earlier
        /// get changes on the next one; CollectManagedMemory drops the cache on dispose. The setter
        /// copies the first three floats of value.
        /// </summary>
        public DVector3 Lengths
        {
            get
            {
                DVector3 ret;
                if (this.IsSpace)
                    ret = default(DVector3);
                else
                {
                    if ((_Lengths == null))
                        _Lengths = new DVector3();
                    Module1.dGeomBoxGetLengths(_Geom(), _Lengths._This);
                    ret = _Lengths;
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                    Module1.dGeomBoxSetLengths(_Geom(), value._This[0], value._This[1], value._This[2]);
            }
        }

		/// <summary>
		/// In ODE the depth is positive inside the box, zero on its surface and negative outside.
		/// </summary>
		public float PointDepth(DVector3 p)
		{
			float ret;
			if (this.IsSpace)
				ret = float.NaN;
			else
			{
				ret = Module1.dGeomBoxPointDepth(_Geom(), p._This[0], p._This[1], p._This[2]);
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
				ret = Module1.dGeomBoxPointDepth(_Geom(), x, y, z);
			}
			return ret;
		}
	}
}
