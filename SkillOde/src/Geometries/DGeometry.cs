/*
 * Specializes the space wrapper for single geoms. IsSpace is overridden to false, so inherited
 * space operations such as Add, Clean, NumGeoms and the indexer become no-ops or return their
 * sentinels, while the geom properties pass through to native geom functions in Module1. A derived
 * geom starts with no pointer and then calls _Create with a freshly made native geom, which marks
 * it as owned, registers it and lists it in its container space. Getters for position, rotation,
 * quaternions and offsets copy native data into cached wrappers that are reused on every read.
 * Disposal destroys the native object with dGeomDestroy, then lets the base pass finish without a
 * second native destroy.
 */
using System;
using Skill.Ode;
namespace Skill.Ode.Geometries
{



    public abstract class DGeometry : DSpace
    {

		public static int Contacts_Unimportant = int.MinValue;

        /// <summary>
        /// Kept so the Body getter returns the wrapper that was set, with no lookup from the native
        /// geom.
        /// </summary>
        internal DBody _Body;
        /// <summary>
        /// Cached result wrappers: each is created on its first read and overwritten by every later
        /// read.
        /// </summary>
        internal DVector3 _Position;
        internal DMatrix3 _Rotation;
        internal DMatrix3 _WorldMatrix;
        internal DQuaternion _Quaternion;
        internal DVector3 _OffsetPosition;
        internal DMatrix3 _OffsetRotation;
        internal DQuaternion _OffsetQuaternion;

        /// <summary>
        /// The same pointer as _This, typed as a native geom.
        /// </summary>
        unsafe internal dxGeom* _Geom()
        {
            return ((dxGeom*)_This);
        }

		/// <summary>
		/// The base constructor gets a null pointer and no ownership, so nothing is registered
		/// until _Create runs.
		/// </summary>
		protected unsafe DGeometry(DSpace container)
            : base(null, false)
        {

            // flag becomes true only after the body completes, so the finally disposes the base
            // part only when an exception interrupted construction.
            bool flag = false;
            try
            {
                _Container = container;
                flag = true;
            }
            finally
            {
                if (!flag)
                {
                    base.Dispose(true);
                }
            }


        }

        /// <summary>
        /// Takes ownership of a geom just created in the container space, and lists it there.
        /// </summary>
        unsafe internal void _Create(dxGeom* geom)
        {
            // The order matters: AddSpace derives its key from UnmanagedPointer, so the pointer
            // must be set before the container lists this geom.
            _SetPointer(geom, true);
            if (_Container != null) _Container.AddSpace(this);
        }

        unsafe internal static dxSpace* _SpaceOf(DSpace space)
        {
            // A null container maps to a null native space.
            return space == null ? null : space._Space();
        }

        protected override void CollectManagedMemory()
        {
            // Clears the cached wrappers but leaves _Body; the base then clears name, data,
            // children and the container link.
            _WorldMatrix = null;
            _Rotation = null;
            _Position = null;
            _Quaternion = null;
            _OffsetPosition = null;
            _OffsetRotation = null;
            _OffsetQuaternion = null;
            base.CollectManagedMemory();
        }


        /// <summary>
        /// Hides the base helper of the same name, so this class's Dispose override reaches this
        /// version.
        /// </summary>
        private void __DoDisposeManaged()
        {
            // Same order as the base: unregister while _Free is still true, then do the managed
            // cleanup, then the native destroy.
            if (!_Disposed)
            {
                //release managed memory here
                if (_Free) DRegisteredObjects.Remove(this);
                CollectManagedMemory();
            }
            __DoDisposeUnManaged();
        }

        private unsafe void __DoDisposeUnManaged()
        {
            //collect unmanaged memory
            if (_Free
                && _This != null
                && DOde.IsInitialized)
            {
                // Geoms are destroyed with dGeomDestroy. _Free and _This are reset just below, so
                // the base unmanaged step that runs afterwards finds nothing to destroy and skips
                // dSpaceDestroy.
                Module1.dGeomDestroy(_Geom());
            }
            _This = null;
            _Free = false;
            //mark as disposed
            _Disposed = true;
        }

        #region IDisposable Members

        /// <summary>
        /// geometry's type
        /// </summary>
        public unsafe DGeometryType Type
        {
            get
            {
                // The native class number is cast straight to the enum.
                return (DGeometryType) Module1.dGeomGetClass(_Geom());
            }
        }

        public unsafe override DBody Body
        {
            get
            {
                if (IsSpace) return null;
                return _Body;
            }
            set
            {
                if (IsSpace) return;
                // Passing null clears the wrapper and also detaches the native geom from any body.
                _Body = value;
                if (_Body != null)
                    Module1.dGeomSetBody(_Geom(), _Body._This);
                else
                    Module1.dGeomSetBody(_Geom(), null);
            }
        }

        /// <summary>
        /// Gets the position of this object. Note: Changing the return value has no impact, call dGeomSetPosition
        /// to set the position.
        /// </summary>
        public unsafe DVector3 Position
        {
            get
            {
                if (IsSpace) return null;
                if (_Position == null)
                    _Position = new DVector3();
                // Copies the current native position into the cached vector, so the returned
                // object is a snapshot that the next read overwrites.
                Module1.dGeomCopyPosition(_Geom(), _Position._This);
                return _Position;
            }

            set
            {
                if (IsSpace)
                    return;
                // Reads x, y, z at byte offsets 0, 4 and 8.
                Module1.dGeomSetPosition(_Geom(), *value._This, *((float*)((void*)((long)value._This + 4))), *((float*)((void*)((long)value._This + 8))));
            }
        }

        public unsafe DMatrix3 Rotation
        {
            get
            {
                if (IsSpace) return null;
                if (_Rotation == null)
                    _Rotation = new DMatrix3();
                Module1.dGeomCopyRotation(_Geom(), _Rotation._This);
                return _Rotation;
            }
            set
            {
                if (IsSpace)
                    return;
                Module1.dGeomSetRotation(_Geom(), value._This);
            }
        }

        public unsafe DMatrix3 WorldMatrix
        {
            get
            {

                if (IsSpace) return null;
                if (_WorldMatrix == null)
                    _WorldMatrix = new DMatrix3();
                float* ptr;
                Module1.dGeomCopyRotation(_Geom(), _WorldMatrix._This);
                // The rotation fills the matrix first. Position x, y and z then go into indices 3,
                // 7 and 11, the last slot of each of the three four-float rows; for a position of
                // (1, 2, 3), those slots become 1, 2 and 3.
                _WorldMatrix._This[3] = *(ptr = Module1.dGeomGetPosition(_Geom()));
                _WorldMatrix._This[7] = *(ptr + 1);
                _WorldMatrix._This[11] = *(ptr + 2);
                return _WorldMatrix;

            }

            set
            {
                if (IsSpace)
                    return;
                // Rotation is set from the whole matrix, and position from the same three slots
                // that the getter fills.
                Module1.dGeomSetRotation(_Geom(), value._This);
                Module1.dGeomSetPosition(_Geom(), value._This[3], value._This[7], value._This[11]);
            }
        }

        public unsafe DQuaternion Quaternion
        {
            get
            {
                if (IsSpace) return null;
                if (_Quaternion == null)
                    _Quaternion = new DQuaternion();
                Module1.dGeomGetQuaternion(_Geom(), _Quaternion._This);
                return _Quaternion;
            }
            set
            {
                if (IsSpace)
                    return;
                Module1.dGeomSetQuaternion(_Geom(), value._This);
            }
        }

		public unsafe override DAabb Aabb

        {
            get
            {


                // Unlike the base getter, this has no IsSpace check; the box is cached and
                // refilled on each read.
                if (_Aabb == null)
                    _Aabb = new DAabb();

                Module1.dGeomGetAABB(_Geom(), _Aabb._This);

                return _Aabb;
            }
        }

		public override bool IsSpace
        {
            get
            {
                return false;
            }
        }

        public override unsafe int ClassID

        {

            get
            {
                // With IsSpace false, as in this class, this always calls dGeomGetClass.
                return IsSpace ? int.MinValue : Module1.dGeomGetClass(_Geom());
            }
        }


        public unsafe uint CategoryBits
        {
            get
            {
                // Gives 0 when IsSpace is true; otherwise the native mask, cast to uint.
                return IsSpace ? 0x0 : (uint)Module1.dGeomGetCategoryBits(_Geom());
            }
            set
            {
                if (IsSpace)
                    return;
                Module1.dGeomSetCategoryBits(_Geom(), value);
            }




        }
        public unsafe uint CollideBits
        {
            get
            {
                return IsSpace ? 0x0 : (uint)Module1.dGeomGetCollideBits(_Geom());
            }
            set
            {
                if (IsSpace)
                    return;
                Module1.dGeomSetCollideBits(_Geom(), value);
            }

        }

        public unsafe void Enable()
        {
            if (IsSpace)
                return;
            Module1.dGeomEnable(_Geom());
        }

        public unsafe void Disable()
        {
            if (IsSpace)
                return;
            Module1.dGeomDisable(_Geom());
        }

        public unsafe bool IsEnabled
        {
            get
            {
                // Counts as enabled only when the native call returns 1.
                return IsSpace ? false : (Module1.dGeomIsEnabled(_Geom()) == 1);
            }
        }

        /// <summary>
        /// Offset getters refill cached wrappers the same way Position does.
        /// </summary>
        public unsafe DVector3 OffsetPosition
        {
            get
            {
                if (IsSpace) return null;
                if (_OffsetPosition == null)
                    _OffsetPosition = new DVector3();
                Module1.dGeomCopyOffsetPosition(_Geom(), _OffsetPosition._This);
                return _OffsetPosition;
            }
            set
            {
                if (IsSpace)
                    return;
                // Reads x, y and z from byte offsets 0, 4 and 8, like the Position setter.
                Module1.dGeomSetOffsetPosition(_Geom(), *value._This, *((float*)((void*)((long)value._This + 4))), *((float*)((void*)((long)value._This + 8))));
            }
        }

        public unsafe DMatrix3 OffsetRotation
        {
            get
            {
                if (IsSpace) return null;
                if (_OffsetRotation == null)
                    _OffsetRotation = new DMatrix3();
                Module1.dGeomCopyOffsetRotation(_Geom(), _OffsetRotation._This);
                return _OffsetRotation;
            }
            set
            {

                if (IsSpace)
                    return;
                Module1.dGeomSetOffsetRotation(_Geom(), value._This);
            }
        }

        public unsafe DQuaternion OffsetQuaternion
        {
            get
            {
                if (IsSpace) return null;
                if (_OffsetQuaternion == null)
                    _OffsetQuaternion = new DQuaternion();
                Module1.dGeomGetOffsetQuaternion(_Geom(), _OffsetQuaternion._This);
                return _OffsetQuaternion;
            }
            set
            {
                if (IsSpace)
                    return;
                Module1.dGeomSetOffsetQuaternion(_Geom(), value._This);
            }
        }

        public unsafe void SetOffsetWorldPosition(DVector3 offset)
        {
            if (IsSpace)
                return;
            Module1.dGeomSetOffsetWorldPosition(_Geom(), *offset._This, *((float*)((void*)((long)offset._This + 4))), *((float*)((void*)((long)offset._This + 8))));
        }


        public unsafe void SetOffsetWorldRotation(DMatrix3 offset)
        {
            if (IsSpace)
                return;
            Module1.dGeomSetOffsetWorldRotation(_Geom(), offset._This);
        }

        public unsafe void SetOffsetWorldQuaternion(DQuaternion offset)
        {
            if (IsSpace)
                return;
            Module1.dGeomSetOffsetWorldQuaternion(_Geom(), offset._This);
        }

        public unsafe void ClearOffset()
        {
            if (IsSpace)
                return;
            Module1.dGeomClearOffset(_Geom());
        }


        public unsafe bool IsOffset
        {
            get
            {
                // Uses the same test against 1 as IsEnabled.
                return IsSpace ? false : (Module1.dGeomIsOffset(_Geom()) == 1);
            }
        }

        /// <summary>
        /// Both arguments are DSpace and are cast straight to native geom pointers, so a space
        /// wrapper can be passed as well as a geom.
        /// </summary>
        public static unsafe int Collide(DSpace o1, DSpace o2, int flags, DContactInfoArray contacts)
        {
            // contacts._This is offset by 64 bytes before it is passed as the first contact geom,
            // and successive entries are DContactInfo.SizeInBytes apart. The return value is the
            // number of contacts written.
            var n = Module1.dCollide(((dxGeom*)o1._This), ((dxGeom*)o2._This), flags, ((dContactGeom*)(((sbyte*)contacts._This) + 64)), DContactInfo.SizeInBytes);
            return n;
        }


        /// <summary>
        /// If <paramref name="disposing"/> is true, this method was fired explicity (Dispose() method). Otherwise it was called
        /// by the finalizer
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // Runs this class's managed and native disposal first. The finally makes the
                    // base disposal run even if that throws; on the normal path _Disposed is
                    // already true by then, so the base skips its own managed cleanup.
                    __DoDisposeManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {


                try
                {
                    // The finalizer path destroys the native geom here; the base step then finds
                    // _This null and makes no native call.
                    __DoDisposeUnManaged();
                }
                finally
                {
                    base.Dispose(false);
                }

            }

        }
        #endregion
    }
}
