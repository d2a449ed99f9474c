/*
 * Reads and writes the surface block of a native contact field by field, with no copy: every
 * getter and setter goes straight to the block through _This. Instances are made only through the
 * internal pointer constructor, which never takes ownership. For the views handed out by
 * DContactInfo.Surface, disposal therefore only marks the object disposed and nulls its pointer.
 * Mode is an int at offset 0, Mu and Mu2 follow at 4 and 8, and this class exposes nothing in
 * bytes 12 to 23.
 */
namespace Skill.Ode
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    /// <summary>
    /// Typed view over the dSurfaceParameters block of a contact; each property is a float at a
    /// fixed byte offset, and the block is 60 bytes long.
    /// </summary>
    public class DSurfaceParameters : IDisposable
    {
        /// <summary>
        /// True only if _SetPointer was called with true; the constructor passes false.
        /// </summary>
        internal bool _Free;
        internal bool _Disposed;
        internal unsafe dSurfaceParameters* _This;

        /// <summary>
        /// Re-points the view and clears _Disposed; DContactInfo calls this on each Surface read
        /// after the first.
        /// </summary>
        internal unsafe void _SetPointer(dSurfaceParameters* instance, bool free)
        {
            this._This = instance;
            this._Free = free;
            this._Disposed = false;
        }

        /// <summary>
        /// Called with a pointer into memory that another object owns, such as the start of a
        /// contact.
        /// </summary>
        internal unsafe DSurfaceParameters(dSurfaceParameters* instance)
        {
            this._SetPointer(instance, false);
        }

        ~DSurfaceParameters()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Empty, because the view keeps no managed references.
        /// </summary>
        protected virtual void CollectManagedMemory()
        {
        }

        /// <summary>
        /// True after either dispose path; _SetPointer clears it.
        /// </summary>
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
            // With a borrowed pointer _Free is false, so nothing is deleted and only the fields
            // are reset.
            if (this._Free && (this._This != null))
            {
                Module1.delete((void*) this._This);
            }
            this._This = null;
            this._Free = false;
            this._Disposed = true;
        }


        public unsafe DSurfaceParametersMode Mode
        {
            get
            {
                // The stored int is cast to DSurfaceParametersMode without checking that it names
                // a defined member.
                DSurfaceParametersMode mode = (DSurfaceParametersMode) ((int*) this._This)[0];
                return mode;
            }
            // Writes the enum's int value over the first four bytes.
            set
            {
                ((int*) this._This)[0] = (int) value;
            }
        }

        public unsafe float Mu
        {
            get
            {
                // Like every property here, it reads whatever the native contact holds, which is
                // zero for contacts from a cleared DContactInfoArray.
                float num = ((float*) (((byte*) this._This) + 4))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 4))[0] = value;
            }
        }

        public unsafe float Mu2
        {
            get
            {
                // The float right after Mu.
                float num = ((float*) (((byte*) this._This) + 8))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 8))[0] = value;
            }
        }

        /// <summary>
        /// Restitution, float at offset 24.
        /// </summary>
        public unsafe float Bounce
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 24))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 24))[0] = value;
            }
        }

        /// <summary>
        /// Offset 0x1c (28).
        /// </summary>
        public unsafe float BounceVelocity
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x1c))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x1c))[0] = value;
            }
        }

        /// <summary>
        /// Offset 32 (0x20).
        /// </summary>
        public unsafe float SoftErp
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 32))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 32))[0] = value;
            }
        }

        /// <summary>
        /// Offset 0x24 (36).
        /// </summary>
        public unsafe float SoftCfm
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x24))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x24))[0] = value;
            }
        }

        /// <summary>
        /// Motion fields at 0x28, 0x2c and 0x30 (40, 44, 48).
        /// </summary>
        public unsafe float Motion1
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x28))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x28))[0] = value;
            }
        }

        public unsafe float Motion2
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x2c))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x2c))[0] = value;
            }
        }

        public unsafe float MotionN
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x30))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x30))[0] = value;
            }
        }

        /// <summary>
        /// Slip fields at 52 and 0x38 (56); the last field ends at byte 60, and DContactInfo
        /// places the geometry at 64.
        /// </summary>
        public unsafe float Slip1
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 52))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 52))[0] = value;
            }
        }

        public unsafe float Slip2
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x38))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x38))[0] = value;
            }
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both paths end in UnmanagedDispose; only the managed path runs CollectManagedMemory
            // first.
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
            // Suppresses the finalizer after an explicit dispose, so the release runs once.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
