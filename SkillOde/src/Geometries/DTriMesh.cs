/*
 * Wraps an ODE triangle-mesh geometry built from a DTriMeshData. Managed references to the data
 * and to the three user callbacks are kept in fields. ODE receives a fixed entry point in Module1
 * for each callback that is set and null for each one that is cleared. Every member first checks
 * IsSpace: on a space the getters return null, false or int.MinValue, and the setters and actions
 * do nothing. The last-transform view is cached and re-pointed at ODE's current matrix on every
 * read, so one wrapper object serves all reads.
 */
namespace Skill.Ode.Geometries
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    [DefaultMember("Item")]
    public class DTriMesh : DGeometry
    {
        /// <summary>
        /// Held here because ODE receives only Module1's entry point, not this delegate; this field
        /// is what the Callback getter returns.
        /// </summary>
        private DTriCallback callback;
        private DTriArrayCallback arrayCallback;
        private DTriRayCallback rayCallback;
        /// <summary>
        /// Borrowed view of ODE's transform matrix, created on first read and cleared by
        /// CollectManagedMemory.
        /// </summary>
        internal DMatrix4 _LastTransform;
        /// <summary>
        /// Kept so that Data can return the wrapper without asking ODE, and so the wrapper stays
        /// reachable for as long as this mesh is.
        /// </summary>
        internal DTriMeshData _Data;

        /// <summary>
        /// Creates a triangle mesh over data in space (null: in no space).
        /// </summary>
        public unsafe DTriMesh(DSpace space, DTriMeshData data)
            : base(space)
        {
            // _Data is assigned before the native create call, and the three callbacks start null
            // on both the managed and native sides.
            _Data = data;
            // data must be non-null, as its _This is read here.
            _Create(Module1.dCreateTriMesh(_SpaceOf(space), data._This, null, null, null));
        }

        protected override void CollectManagedMemory()
        {
            // Drops the cached matrix view without disposing it, since it never owned ODE's
            // memory.
            this._LastTransform = null;
            base.CollectManagedMemory();
        }

        #region Callback
        /// <summary>
        /// Gets the Callback value, or null if this instance is a Space
        /// </summary>
        /// <value>
        /// The Callback value
        /// </value>
        public unsafe DTriCallback Callback
        {
            get
            {
                DTriCallback result;
                if (this.IsSpace)
                {
                    result = null;
                }
                else
                {
                    result = this.callback;
                }
                return result;
            }
            set
            {
                if (!this.IsSpace)
                {
                    // ODE calls Module1's _TriCallback only while a managed callback is set.
                    this.callback = value;
                    Module1.dGeomTriMeshSetCallback(this._Geom(), value != null ? &Module1._TriCallback : null);
                }
            }
        } 
        #endregion
        #region ArrayCallback
        /// <summary>
        /// Gets the ArrayCallback value, or null if this instance is a Space
        /// </summary>
        /// <value>
        /// The ArrayCallback value
        /// </value>
        public unsafe DTriArrayCallback ArrayCallback
        {
            get
            {
                DTriArrayCallback result;
                if (this.IsSpace)
                {
                    result = null;
                }
                else
                {
                    result = this.arrayCallback;
                }
                return result;
            }
            set
            {
                if (!this.IsSpace)
                {
                    // ODE calls Module1's _TriArrayCallback only while a managed callback is set.
                    this.arrayCallback = value;
                    Module1.dGeomTriMeshSetArrayCallback(this._Geom(), value != null ? &Module1._TriArrayCallback : null);
                }
            }
        } 
        #endregion
        #region RayCallback
        /// <summary>
        /// Gets the RayCallback value, or null if this instance is a Space
        /// </summary>
        /// <value>
        /// The RayCallback value
        /// </value>
        public unsafe DTriRayCallback RayCallback
        {
            get
            {
                DTriRayCallback result;
                if (this.IsSpace)
                {
                    result = null;
                }
                else
                {
                    result = this.rayCallback;
                }
                return result;
            }
            set
            {
                if (!this.IsSpace)
                {
                    // ODE calls Module1's _TriRayCallback only while a managed callback is set.
                    this.rayCallback = value;
                    Module1.dGeomTriMeshSetRayCallback(this._Geom(), value != null ? &Module1._TriRayCallback : null);
                }
            }
        } 
        #endregion
        #region LastTransform
        /// <summary>
        /// Gets and sets the LastTransform value; gets null if this instance is a Space
        /// </summary>
        /// <value>
        /// The LastTransform value
        /// </value>
        public unsafe DMatrix4 LastTransform
        {
            get
            {
                DMatrix4 result;
                if (this.IsSpace)
                {
                    result = null;
                }
                else
                {
                    if (this._LastTransform != null)
                    {
                        // Each read fetches ODE's pointer again and re-points the same wrapper, so
                        // callers holding the earlier object see the current matrix.
                        this._LastTransform._SetPointer(Module1.dGeomTriMeshGetLastTransform(this._Geom()), false);
                    }
                    else
                    {
                        // On the first read the wrapper is created non-owning, so its Dispose
                        // never frees ODE's memory.
                        this._LastTransform = new DMatrix4(Module1.dGeomTriMeshGetLastTransform(this._Geom()));
                    }
                    result = this._LastTransform;
                }
                return result;
            }
            set
            {
                if (!this.IsSpace)
                {
                    // value must be non-null; only its pointer is handed to ODE.
                    Module1.dGeomTriMeshSetLastTransform(this._Geom(), value._This);
                }
            }
        } 
        #endregion
        #region Data
        /// <summary>
        /// Gets and sets the Data value; gets null if this instance is a Space
        /// </summary>
        /// <value>
        /// The Data value
        /// </value>
        public unsafe DTriMeshData Data
        {
            get
            {
                DTriMeshData result;
                if (this.IsSpace)
                {
                    result = null;
                }
                else
                {
                    result = this._Data;
                }
                return result;
            }
            set
            {
                if (!this.IsSpace)
                {
                    // The field and the native data are replaced together, so the Data getter
                    // matches what ODE uses; value must be non-null.
                    this._Data = value;
                    Module1.dGeomTriMeshSetData(this._Geom(), value._This);
                }
            }
        } 
        #endregion

        #region EnableTC
        public unsafe void EnableTC(OdeClassses geomClass, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            if (!this.IsSpace)
            {
                int num;
                if (enable)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                // The enum is cast to its int value and enable becomes 1 or 0 for the native call.
                Module1.dGeomTriMeshEnableTC(this._Geom(), (int) geomClass, num);
            }
        }
        #endregion
        #region EnableTC
        public unsafe void EnableTC(int geomClass, [MarshalAs(UnmanagedType.U1)] bool enable)
        {
            if (!this.IsSpace)
            {
                int num;
                if (enable)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                // Same as the enum overload but takes the geometry class number directly.
                Module1.dGeomTriMeshEnableTC(this._Geom(), geomClass, num);
            }
        }
        #endregion
        #region IsTCEnabled
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsTCEnabled(OdeClassses geomClass)
        {
            bool result;
            if (this.IsSpace)
            {
                result = false;
            }
            else
            {
                int num;
                // true only when the native call returns exactly 1; a space always gives false.
                if (Module1.dGeomTriMeshIsTCEnabled(this._Geom(), (int) geomClass) == 1)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                result = num != 0;
            }
            return result;
        }
        #endregion
        #region IsTCEnabled
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsTCEnabled(int geomClass)
        {
            bool result;
            if (this.IsSpace)
            {
                result = false;
            }
            else
            {
                int num;
                // Same check as the enum overload, with the class number passed unchanged.
                if (Module1.dGeomTriMeshIsTCEnabled(this._Geom(), geomClass) == 1)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                result = num != 0;
            }
            return result;
        }
        #endregion
        #region ClearTCCache
        public unsafe void ClearTCCache()
        {
            if (!this.IsSpace)
            {
                // Calls the native cache clear for this mesh's own geometry only.
                Module1.dGeomTriMeshClearTCCache(this._Geom());
            }
        }
        #endregion
        #region TriangleCount
        public unsafe int TriangleCount
        {
            get
            {
                int result;
                if (this.IsSpace)
                {
                    // int.MinValue marks a space, since it cannot be a real triangle count.
                    result = int.MinValue;
                }
                else
                {
                    result = Module1.dGeomTriMeshGetTriangleCount(this._Geom());
                }
                return result;
            }
        } 
        #endregion
    }
}
