/*
 * Wraps one native ODE dContact held by pointer and exposes its three parts as typed views: the
 * surface block at offset 0, the contact geometry at 0x40 and a four-float direction at 128. Each
 * part getter builds its view once. On later calls it re-points the same object at the current
 * contact, so callers get one wrapper per part. The views never own memory, and only this object
 * may delete the contact, and only when _Free was set. Dispose(true) drops the cached views and
 * then releases the pointer, while the finalizer does only the pointer step.
 */
namespace Skill.Ode
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public class DContactInfo : DIUnmanagedPointer, IDisposable
    {
        /// <summary>
        /// True when this object owns _This and must delete it on disposal; the pointer constructor
        /// leaves it false.
        /// </summary>
        internal bool _Free;
        internal bool _Disposed;
        internal unsafe dContact* _This;
        internal DSurfaceParameters _Surface;
        internal DContactGeom _Geom;
        internal DVector3 _FDirection1;

        /// <summary>
        /// Swaps in a new contact pointer and clears _Disposed, so a disposed wrapper becomes
        /// usable again after this call.
        /// </summary>
        internal unsafe void _SetPointer(dContact* instance, bool free)
        {
            this._This = instance;
            this._Free = free;
            this._Disposed = false;
        }

        /// <summary>
        /// Non-owning: disposing this wrapper never deletes the contact, which stays with whoever
        /// allocated it, such as DContactInfoArray.
        /// </summary>
        internal unsafe DContactInfo(dContact* instance)
        {
            this._SetPointer(instance, false);
        }

        ~DContactInfo()
        {
            this.Dispose(false);
        }

        protected virtual void CollectManagedMemory()
        {
            // Only the references are dropped and the views are not disposed, which frees nothing
            // because each view was created non-owning.
            this._Geom = null;
            this._FDirection1 = null;
            _Surface = null;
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

        public static int SizeInBytes
        {
            get
            {
                // 0x90 is 144 bytes: the surface block at offset 0, the contact geometry at 0x40
                // and the four-float direction at 128 (128 + 16 = 144).
                int num = 0x90;
                return num;
            }
        }

        private unsafe void UnmanagedDispose()
        {
            // Deletes only owned, non-null memory; the fields are then reset, so a second call
            // finds _Free false and deletes nothing.
            if (this._Free && (this._This != null))
            {
                Module1.delete((void*) this._This);
            }
            this._This = null;
            this._Free = false;
            this._Disposed = true;
        }


        public unsafe DSurfaceParameters Surface
        {
            get
            {
                // The cast takes the start of the contact as the surface block, since that block
                // sits at offset 0.
                if (this._Surface != null)
                {
					this._Surface._SetPointer((dSurfaceParameters*)this._This, false);
                }
                else
                {
					this._Surface = new DSurfaceParameters((dSurfaceParameters*)this._This);
                }
                DSurfaceParameters surface = this._Surface;
                return surface;
            }
        }

        public unsafe DContactGeom Geom
        {
            get
            {
                if (this._Geom != null)
                {
                    // The contact geometry starts 0x40 (64) bytes into the contact.
                    this._Geom._SetPointer((dContactGeom*) (((byte*) this._This) + 0x40), false);
                }
                else
                {
                    this._Geom = new DContactGeom((dContactGeom*) (((byte*) this._This) + 0x40));
                }
                DContactGeom geom = this._Geom;
                return geom;
            }
        }

        public unsafe DVector3 FDirection1
        {
            get
            {
                if (this._FDirection1 != null)
                {
                    // Re-pointing rather than replacing keeps a wrapper that a caller already
                    // holds in step with this contact.
                    this._FDirection1._SetPointer((float*) (((byte*) this._This) + 128), false);
                }
                else
                {
                    this._FDirection1 = new DVector3((float*) (((byte*) this._This) + 128));
                }
                DVector3 vectord = this._FDirection1;
                return vectord;
            }
            set
            {
                // A null value is ignored; otherwise all four floats are copied into offsets 128,
                // 132, 136 and 140, so the caller's vector is not kept.
                if (value != null)
                {
                    ((float*) (((byte*) this._This) + 128))[0] = value._This[0];
                    ((float*) (((byte*) this._This) + 0x84))[0] = ((float*) (((byte*) value._This) + 4))[0];
                    ((float*) (((byte*) this._This) + 0x88))[0] = ((float*) (((byte*) value._This) + 8))[0];
                    ((float*) (((byte*) this._This) + 0x8c))[0] = ((float*) (((byte*) value._This) + 12))[0];
                }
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

        /// <summary>
        /// Runs the managed path, then stops the finalizer from repeating the unmanaged release.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
