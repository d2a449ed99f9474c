/*
 * Wraps an ODE geometry transform that holds one other geom. The Geometry property keeps a managed
 * reference to the held geom next to the native link, and CleanupMode and Info pass straight
 * through to the engine. For a space, getters return null or Int32.MinValue and setters do
 * nothing.
 */
using System;
using System.Reflection;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DTransform : DGeometry
	{
		/// <summary>
		/// Creates a geometry transform in space (null: in no space).
		/// </summary>
		public DTransform(DSpace space)
			: base(space)
		{
			_Create(Module1.dCreateGeomTransform(_SpaceOf(space)));
		}

		internal DGeometry _Geometry;
		protected override void CollectManagedMemory()
		{
			this._Geometry = default(DGeometry);
			base.CollectManagedMemory();
		}

        public DGeometry Geometry
        {
            get
            {
                DGeometry ret;
                if (this.IsSpace)
                    ret = default(DGeometry);
                else
                {
                    ret = _Geometry;
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                {
                    // The reference is stored first, so Geometry returns what was last set, not a
                    // value read from ODE; null clears the native link.
                    this._Geometry = value;
                    if ((_Geometry != null))
                        Module1.dGeomTransformSetGeom(_Geom(), _Geometry._Geom());
                    else
                        Module1.dGeomTransformSetGeom(_Geom(), null);
                }
            }
        }

        /// <summary>
        /// In ODE a nonzero cleanup mode makes the transform destroy the held geom when the
        /// transform itself is destroyed.
        /// </summary>
        public Int32 CleanupMode
        {
            get
            {
                Int32 ret;
                if (this.IsSpace)
                    ret = System.Int32.MinValue;
                else
                {
                    ret = Module1.dGeomTransformGetCleanup(_Geom());
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                    Module1.dGeomTransformSetCleanup(_Geom(), value);
            }
        }

        /// <summary>
        /// Passed to ODE as given; Int32.MinValue from the getter marks a space, not an engine
        /// value.
        /// </summary>
        public Int32 Info
        {
            get
            {
                Int32 ret;
                if (this.IsSpace)
                    ret = System.Int32.MinValue;
                else
                {
                    ret = Module1.dGeomTransformGetInfo(_Geom());
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                    Module1.dGeomTransformSetInfo(_Geom(), value);
            }
        }
	}
}
