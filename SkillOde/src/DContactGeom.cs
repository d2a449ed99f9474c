/*
 * Wraps one native contact-geometry record of 64 bytes and reads or writes its fields in place, at
 * fixed byte offsets from the pointer, so every getter and setter works directly on native memory.
 * A static pool of 50 instances, each starting with a null pointer, is handed out by GetContact;
 * code elsewhere can repoint a pooled instance with _SetPointer before its fields are used.
 * Position and Normal return cached vector wrappers that are repointed into the record on each
 * read, so the returned vector aliases the contact itself. Disposal frees native memory only for
 * instances marked as owning their pointer.
 */
using System;
using Skill.Ode.Geometries;
namespace Skill.Ode
{
    /// <summary>
    /// ContactGeoms are used to store individual contact, so they're definitly
    /// unmanaged pointers that you can simply get a value from.
    /// </summary>
    public class DContactGeom : DIUnmanagedPointer, System.IDisposable
    {
        /// <summary>
        /// When true, disposal deletes the native record; instances made by the constructor start
        /// with it false, so disposing them never deletes anything.
        /// </summary>
        internal bool _Free;
        internal bool _Disposed;
        /// <summary>
        /// Start of the 64-byte record that all the field properties read and write at fixed
        /// offsets.
        /// </summary>
        unsafe internal dContactGeom* _This;
        /// <summary>
        /// Shared pool, filled once by the static constructor and handed out by GetContact.
        /// </summary>
        internal static DContactGeom[] _Contacts;
        /// <summary>
        /// Cached wrappers reused by Position and Normal, so reading them does not allocate a new
        /// vector each time.
        /// </summary>
        internal DVector3 _Position;
        internal DVector3 _Normal;

        /// <summary>
        /// Repointing also clears _Disposed, so a disposed instance becomes usable again once it is
        /// given a new pointer.
        /// </summary>
        unsafe internal void _SetPointer(dContactGeom* instance, bool free)
        {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }

        unsafe internal DContactGeom(dContactGeom* instance)
        {
            _SetPointer(instance, false);
        }
        #region IDisposable Members

        /// <summary>
        /// This method is for overriding to collect additional managed memory
        /// </summary>
        protected virtual void CollectManagedMemory()
        {
            _Position = null;
            _Normal = null;
        }
        public virtual bool Disposed
        {
            get
            {
                return _Disposed;
            }

        }
        /// <summary>
        /// collect managed stuff
        /// </summary>
        private void __DoDisposeManaged()
        {
            // CollectManagedMemory runs only on the first disposal. The unmanaged step below runs
            // every time and can be repeated, because it leaves _This null and _Free false.
            if (!_Disposed)
            {

                //release managed memory here
                CollectManagedMemory();
            }
            __DoDisposeUnManaged();
        }

        static unsafe DContactGeom()
        {
            // The 50 entries are allocated once and never replaced, so GetContact returns the same
            // object for the same index on every call.
            _Contacts = new DContactGeom[50];
            for (int i = 0; i < _Contacts.Length; i++)
            {
                _Contacts[i] = new DContactGeom(null);
            }
        }

        #region IDisposable Members

        public virtual unsafe IntPtr UnmanagedPointer
        {
            get
            {
                return new IntPtr(_This);
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// An index outside 0 to 49 throws IndexOutOfRangeException from the array access.
        /// </summary>
        public static DContactGeom GetContact(int index)
        {
            return _Contacts[index];
        }

        /// <summary>
        /// collect unmanaged stuff
        /// </summary>
        private unsafe void __DoDisposeUnManaged()
        {
            //collect unmanaged memory
            if (_Free
                && _This != null)
            {
                Module1.delete(_This);
            }
            _This = null;
            _Free = false;
            //mark as disposed
            _Disposed = true;
        }

        public static int SizeInBytes
        {
            get
            {
                // 64 bytes: position (16), normal (16), depth (4), padding (4), two geom pointers
                // (8 each), and two side ints (4 each).
                return 64;
            }

        }
        public unsafe DVector3 Position
        {
            get
            {
                // The cached vector is repointed, not replaced, so a vector obtained earlier is
                // the same object: after this instance gets a new pointer and Position is read
                // again, that earlier vector also shows the new record.
                if (_Position != null)
                    _Position._SetPointer((float*)_This, false);
                else
                    _Position = new DVector3((float*)_This);
                return _Position;
            }
            // Copies four floats, 16 bytes, from value into offsets 0 to 12, so the fourth float
            // of the vector is written too.
            set
            {

                *(float*)_This = *value._This;
                *(float*)((byte*)_This + 4) = *(float*)((long)value._This + 4);
                *(float*)((byte*)_This + 8) = *(float*)((long)value._This + 8);
                *(float*)((byte*)_This + 12) = *(float*)((long)value._This + 12);

            }
        }

        /// <summary>
        /// Normal occupies bytes 16 to 31, directly after Position, and is cached and repointed the
        /// same way.
        /// </summary>
        public unsafe DVector3 Normal
        {
            get
            {
                if (_Normal != null)
                    _Normal._SetPointer((float*)((byte*)_This + 16), false);
                else
                    _Normal = new DVector3((float*)((byte*)_This + 16));
                //return normal with which the geoms touches the other
                return _Normal;
            }
            // Same four-float copy as the Position setter, shifted to bytes 16 to 31.
            set
            {
                *(float*)((byte*)_This + 16) = *value._This;
                *(float*)((byte*)_This + 20) = *(float*)((long)value._This + 4);
                *(float*)((byte*)_This + 24) = *(float*)((long)value._This + 8);
                *(float*)((byte*)_This + 28) = *(float*)((long)value._This + 12);
            }
        }

        /// <summary>
        /// Depth is a single float at byte 32; no property reads or writes bytes 36 to 39, before
        /// the first geom pointer at 40.
        /// </summary>
        public unsafe float Depth
        {
            get
            {
                return *(float*)((byte*)_This + 32);
            }
            set
            {
                *(float*)((byte*)_This + 32) = value;
            }
        }

        public unsafe DGeometry Geom1
        {
            get
            {

                // Gives null for a null pointer, for a pointer whose wrapper was never registered,
                // and through the as cast for a registered object that is not a DGeometry.
                if (*(dxGeom**)((byte*)_This + 40) != null)
                {
                    var p = DRegisteredObjects.Get(new IntPtr(*(dxGeom**)((byte*)_This + 40)));
                    if (p != null)
                    {
                        return p as DGeometry;
                    }
                }
                return null;
            }
            set
            {
                // Stores value's native geom pointer, or null; the getter can map the pointer back
                // to value only if value is registered in DRegisteredObjects.
                if (value != null)
                    *(dxGeom**)((byte*)_This + 40) = value._Geom();
                else
                    *(dxGeom**)((byte*)_This + 40) = null;
            }
        }

        public unsafe DGeometry Geom2
        {
            get
            {
                // Same lookup as Geom1, reading the second geom pointer at byte 48.
                if (*(dxGeom**)((byte*)_This + 48) != null)
                {
                    var p = DRegisteredObjects.Get(new IntPtr(*(dxGeom**)((byte*)_This + 48)));
                    if (p != null)
                    {
                        return p as DGeometry;
                    }
                }
                return null;
            }
            set
            {
                if (value != null)
                    *(dxGeom**)((byte*)_This + 48) = value._Geom();
                else
                    *(dxGeom**)((byte*)_This + 48) = null;
            }
        }


        public unsafe int Side1
        {
            get
            {
                // Side1 sits at offset 56 and Side2 at 60, the last four bytes of the 64-byte
                // record.
                return *(int*)((byte*)_This + 56);
            }
            set
            {
                *(int*)((byte*)_This + 56) = value;
            }
        }
        public unsafe int Side2
        {
            get
            {
                return *(int*)((byte*)_This + 60);
            }
            set
            {
                *(int*)((byte*)_This + 60) = value;
            }
        }

        ~DContactGeom()
        {
            // The finalizer path skips CollectManagedMemory and runs only the unmanaged step.
            Dispose(false);
        }

        /// <summary>
        /// If <paramref name="disposing"/> is true, this method was fired explicity (Dispose() method). Otherwise it was called
        /// by the finalizer
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Explicit disposal clears the cached vectors, then frees the native record if
                // this instance owns it.
                __DoDisposeManaged();
            }
            else
            {
                __DoDisposeUnManaged();
            }

        }
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because the unmanaged step has already run.
            System.GC.SuppressFinalize(this);
        }
    }
}
