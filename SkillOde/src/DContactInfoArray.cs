/*
 * Allocates or adopts a block of native dContact records and hands out one DContactInfo view per
 * record. The views are built once in the count constructor and point into the shared block, so
 * they read and write it directly and never free it themselves. Length and the indexer read
 * _Array, which only the count constructor fills. Disposal frees the block only when this object
 * allocated it.
 */
namespace Skill.Ode
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Wrapper over a native contact array; _Array holds a DContactInfo for each element.
    /// </summary>
    public class DContactInfoArray : DIUnmanagedPointer, IDisposable
    {
        internal bool _Free;
        internal bool _Disposed;
        internal unsafe dContact* _This;
        private DContactInfo[] _Array;

        internal unsafe void _SetPointer(dContact* instance, bool free)
        {
            this._This = instance;
            this._Free = free;
            this._Disposed = false;
        }

        internal unsafe DContactInfoArray(dContact* instance)
        {
            this._SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates count native contacts, cleared, owned and deleted on disposal, each wrapped by an
        /// element of _Array.
        /// </summary>
        public unsafe DContactInfoArray(int count)
        {
            // The byte count is computed in int as count * 144, so count must stay at or below
            // 14913080 for the product to fit; for count 3 this asks for 432 bytes.
            this._SetPointer((dContact*) Module1.@new((nuint) (count * DContactInfo.SizeInBytes)), true);
            // Clearing zeroes every field of every contact before any view reads it.
            NativeMemory.Clear(this._This, (nuint) (count * DContactInfo.SizeInBytes));
            this._Array = new DContactInfo[count];
            for (int i = 0; i < count; i++)
            {
                // this._This + i advances by whole dContact records, so element i views the i-th
                // record in the block.
                this._Array[i] = new DContactInfo(this._This + i);
            }
        }

        ~DContactInfoArray()
        {
            this.Dispose(false);
        }

        protected virtual void CollectManagedMemory()
        {
            if (!_Disposed)
            {
                // The views are dropped, not disposed; the block stays owned by this object and is
                // released by UnmanagedDispose.
                for (int i = 0; i < _Array.Length; i++)
                {
                    _Array[i] = null;
                }
                _Array = null;
            }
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

        public virtual unsafe IntPtr UnmanagedPointer
        {
            get
            {
                return new IntPtr(this._This);
            }
        }

        private unsafe void UnmanagedDispose()
        {
            if (this._Free && (this._This != null))
            {
                Module1.delete((void*) this._This);
            }
            this._This = null;
            this._Free = false;
            this._Disposed = true;
        }


        public int Length
        {
            get
            {
                return _Array.Length;
            }
        }

        public DContactInfo this[int index]
        {
            get
            {
                // Returns the same view object on every call; an index outside 0 to Length - 1
                // throws from the managed array.
                return _Array[index];
            }
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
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
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
