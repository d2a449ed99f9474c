/*
 * Wraps four native floats as a vector, either allocated and owned here or borrowed through the
 * internal pointer constructor. Components are read and written in place through X, Y, Z, W or the
 * indexer, and the native helpers receive the same pointers. Dot works only on its two arguments.
 * DQfromW returns a newly owned vector that the caller must dispose or leave to the finalizer.
 * Disposal deletes only owned memory.
 */
namespace Skill.Ode
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public partial class DVector4 : DIUnmanagedPointer, IDisposable
    {
        /// <summary>
        /// Set to true by the public constructors, which allocate; borrowed vectors keep it false.
        /// </summary>
        internal bool _Free;
        internal bool _Disposed;
        internal unsafe float* _This;

        /// <summary>
        /// Re-points the vector and marks it live again; no memory is copied or freed here.
        /// </summary>
        internal unsafe void _SetPointer(float* instance, bool free)
        {
            this._This = instance;
            this._Free = free;
            this._Disposed = false;
        }

        /// <summary>
        /// Borrowing constructor: the floats belong to the caller and survive Dispose.
        /// </summary>
        internal unsafe DVector4(float* instance)
        {
            this._SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates four floats, cleared to zero; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DVector4()
        {
            _SetPointer(Module1.NewFloats(4), true);
        }

        /// <summary>
        /// Allocates four floats set to x, y, z, w; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DVector4(float x, float y, float z, float w)
        {
            _SetPointer(Module1.NewFloats(4), true);
            // Written after allocation, so the block holds exactly x, y, z and w in that order at
            // bytes 0, 4, 8 and 12.
            _This[0] = x;
            _This[1] = y;
            _This[2] = z;
            _This[3] = w;
        }

        ~DVector4()
        {
            this.Dispose(false);
        }

        protected virtual void CollectManagedMemory()
        {
        }

        public virtual bool Disposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool disposed = this._Disposed;
                return disposed;
            }
        }


        private void ManagedDispose()
        {
            if (!this._Disposed)
            {
                this.CollectManagedMemory();
            }
            this.UnmanagedDispose();
        }

        private unsafe void UnmanagedDispose()
        {
            // Owned memory is deleted once; afterwards _Free is false and _This is null, so repeat
            // calls do nothing.
            if (this._Free && (this._This != null))
            {
                Module1.delete((void*) this._This);
            }
            this._This = null;
            this._Free = false;
            this._Disposed = true;
        }

        public virtual unsafe IntPtr UnmanagedPointer
        {
            get
            {
                return new IntPtr(this._This);
            }
        }

        public unsafe float this[int index]
        {
            get
            {
                // Byte offset is index*4, so index 3 is W at byte 12; indexes outside 0 to 3 are
                // not checked.
                float num = ((float*) (((byte*) this._This) + (index * 4)))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + (index * 4)))[0] = value;
            }
        }

        public unsafe float X
        {
            get
            {
                float num = this._This[0];
                return num;
            }
            set
            {
                this._This[0] = value;
            }
        }

        public unsafe float Y
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 4))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 4))[0] = value;
            }
        }

        public unsafe float Z
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 8))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 8))[0] = value;
            }
        }

        public unsafe float W
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 12))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 12))[0] = value;
            }
        }


        #region SetDQfromW
        public unsafe void SetDQfromW(DVector3 /*const dVector3*/ w, DQuaternion /*const dQuaternion*/ q)
        {
            // Writes the native dDQfromW result into this vector's floats; w and q are passed only
            // by pointer.
            Module1.dDQfromW(this._This, w._This, q._This);
        }
        #endregion
        #region DQfromW
        public unsafe static DVector4 DQfromW(DVector3 w, DQuaternion q)
        {
            // A fresh owned vector holds the result, so each call allocates four floats.
            DVector4 result = new DVector4();
            Module1.dDQfromW(result._This, w._This, q._This);
            return result;
        }
        #endregion
        #region SetZero
        public unsafe void SetZero()
        {
            Module1.dSetZero(this._This, 4);
        }
        #endregion
        #region SetValue
        public unsafe void SetValue(float value)
        {
            Module1.dSetValue(this._This, 4, value);
        }
        #endregion
        #region Dot
        public unsafe float Dot(DVector4 a, DVector4 b)
        {
            // Uses only a and b, never this instance, with length 4.
            float result = Module1.dDot(a._This, b._This, 4);
            return result;
        }
        #endregion
        #region Scale
        public unsafe void Scale(DVector4 d)
        {
            // This vector is the first argument and d the second, both over four elements.
            Module1.dVectorScale(this._This, d._This, 4);
        }
        #endregion

        public override unsafe string ToString()
        {
            // Reads the four floats straight from memory in X, Y, Z, W order.
            string result = string.Format("X: {0} Y: {1} Z: {2} W: {3}", *_This, *(_This+1), *(_This+2), *(_This+3));
            return result;
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true comes from Dispose and also runs CollectManagedMemory; false comes from the
            // finalizer.
            if (disposing)
            {
                this.ManagedDispose();
            }
            else
            {
                this.UnmanagedDispose();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // After an explicit dispose the finalizer is skipped.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
