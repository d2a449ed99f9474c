/*
 * Exposes sixteen native floats as a 4x4 matrix and passes them to ODE's matrix routines with size
 * 4. The memory is either allocated and owned by this object or borrowed through the internal
 * constructor, as DTriMesh does for its last transform. Only owned memory is deleted on disposal.
 * The indexers and named properties read and write the block in place. The native routines receive
 * the same pointers, so their results land in the blocks passed to them, and none of these methods
 * makes a managed copy.
 */
namespace Skill.Ode
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public class DMatrix4 : DIUnmanagedPointer, IDisposable
    {
        /// <summary>
        /// True only when this object allocated the floats and must therefore delete them.
        /// </summary>
        internal bool _Free;
        internal bool _Disposed;
        internal unsafe float* _This;

        /// <summary>
        /// Points the wrapper at new memory and marks it live again; DTriMesh re-points its cached
        /// matrix this way on each read.
        /// </summary>
        internal unsafe void _SetPointer(float* instance, bool free)
        {
            this._This = instance;
            this._Free = free;
            this._Disposed = false;
        }

        /// <summary>
        /// Borrows the floats, so Dispose leaves them alone.
        /// </summary>
        internal unsafe DMatrix4(float* instance)
        {
            this._SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates a 4x4 matrix, cleared to zero; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DMatrix4()
        {
            _SetPointer(Module1.NewFloats(16), true);
        }

        ~DMatrix4()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Empty, because the matrix holds no managed references.
        /// </summary>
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
            // Deletes only owned, non-null memory, then nulls the pointer and clears _Free so that
            // a repeat call does nothing.
            if (this._Free && (this._This != null))
            {
                Module1.delete((void*) this._This);
            }
            this._This = null;
            this._Free = false;
            this._Disposed = true;
        }

        /// <summary>
        /// The raw address of the floats, which is zero after disposal.
        /// </summary>
        public virtual unsafe IntPtr UnmanagedPointer
        {
            get
            {
                return new IntPtr(this._This);
            }
        }

        public unsafe float this[int i, int j]
        {
            get
            {
                // Row-major in (i, j): the byte offset is (i*4 + j)*4, so [2, 1] is byte 36
                // (0x24), the same float as M23. Neither index is range-checked.
                float num = ((float*) (((byte*) this._This) + ((((i * 4) + j) * 4))))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + ((((i * 4) + j) * 4))))[0] = value;
            }
        }

        public unsafe float this[int index]
        {
            get
            {
                // index runs over the sixteen floats in storage order, at byte offset index*4;
                // values outside 0 to 15 are not checked.
                float num = ((float*) (((byte*) this._This) + (index * 4)))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + (index * 4)))[0] = value;
            }
        }

        /// <summary>
        /// Each named property Mrc reads float (c-1)*4 + (r-1), so the name's second digit selects
        /// the group of four. For example, M32 is float 6 at byte 24 and M23 is float 9 at byte 36.
        /// </summary>
        public unsafe float M11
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

        public unsafe float M21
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

        public unsafe float M31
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

        public unsafe float M41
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

        public unsafe float M12
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 16))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 16))[0] = value;
            }
        }

        public unsafe float M22
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 20))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 20))[0] = value;
            }
        }

        public unsafe float M32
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

        public unsafe float M42
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 28))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 28))[0] = value;
            }
        }

        public unsafe float M13
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x20))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x20))[0] = value;
            }
        }

        public unsafe float M23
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

        public unsafe float M33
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

        public unsafe float M43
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

        /// <summary>
        /// M14 to M44 cover the last group, floats 12 to 15 (bytes 0x30 to 0x3c).
        /// </summary>
        public unsafe float M14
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

        public unsafe float M24
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x34))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x34))[0] = value;
            }
        }

        public unsafe float M34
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

        public unsafe float M44
        {
            get
            {
                float num = ((float*) (((byte*) this._This) + 0x3c))[0];
                return num;
            }
            set
            {
                ((float*) (((byte*) this._This) + 0x3c))[0] = value;
            }
        }


        #region SetZero
        public unsafe void SetZero()
        {
            // 0x10 is the element count, 16, so the whole block is zeroed.
            Module1.dSetZero(this._This, 0x10);
        }
        #endregion
        #region SetValue
        public unsafe void SetValue(float value)
        {
            // Writes value into all 16 elements.
            Module1.dSetValue(this._This, 0x10, value);
        }
        #endregion
        #region FactorCholesky
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool FactorCholesky()
        {
            bool result;
            int num;
            // true only when the native call returns exactly 1; the factorization works on this
            // matrix's own memory.
            if (Module1.dFactorCholesky(this._This, 4) == 1)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            result = num != 0;
            return result;
        }
        #endregion
        #region SolveCholesky
        public unsafe static void SolveCholesky(DMatrix4 L, ref DVector4 b)
        {
            // b's four floats are passed by pointer, so any result lands in b's own memory; ref
            // does not change which vector is used.
            Module1.dSolveCholesky(L._This, b._This, 4);
        }
        #endregion
        #region InvertPDMatrix
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe static bool InvertPDMatrix(DMatrix4 A, ref DMatrix4 Ainv)
        {
            bool result;
            int num;
            // The result goes into Ainv's existing memory, and the return value is true only when
            // the native call returns 1.
            if (Module1.dInvertPDMatrix(A._This, Ainv._This, 4) == 1)
            {
                num = 1;
            }
            else
            {
                num = 0;
            }
            result = num != 0;
            return result;
        }
        #endregion
        #region IsPositiveDefinite
        public unsafe bool IsPositiveDefinite
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;
                int num;
                // Recomputed on each get; true only when the native call returns exactly 1.
                if (Module1.dIsPositiveDefinite(this._This, 4) == 1)
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }
                result = num != 0;
                return result;
            }
        } 
        #endregion
        #region FactorLDLT
        public unsafe static void FactorLDLT(DMatrix4 A, ref DMatrix4 d, int nskip)
        {
            // Passes size 4 and the caller's nskip unchanged, so the results land in the memory of
            // A and d.
            Module1.dFactorLDLT(A._This, d._This, 4, nskip);
        }
        #endregion
        #region SolveL1
        public unsafe void SolveL1(DMatrix4 L, ref DVector4 b, int nskip)
        {
            // Does not read this instance: only L and b are passed, with size 4 and the caller's
            // nskip.
            Module1.dSolveL1(L._This, b._This, 4, nskip);
        }
        #endregion
        #region SolveL1T
        public unsafe void SolveL1T(DMatrix4 L, ref DVector4 b, int nskip)
        {
            // Same call shape as SolveL1 but using dSolveL1T; this instance is not read.
            Module1.dSolveL1T(L._This, b._This, 4, nskip);
        }
        #endregion

        public override string ToString()
        {
            // Each brace group collects the properties with the same first digit, M11 to M14
            // first. By the layout above, each group takes one float from every block of four:
            // M11, M12, M13 and M14 are floats 0, 4, 8 and 12. Doubled braces in the format string
            // produce literal braces.
            string result = string.Format("{{{{M11:{0} M12:{1} M13:{2} M14:{3}}} {{M21:{4} M22:{5} M23:{6} M24:{7}}} " +
                                            "{{M31:{8} M32:{9} M33:{10} M34:{11}}} {{M41:{12} M42:{13} M43:{14} M44:{15}}}}}", 
                                            M11, M12, M13, M14, 
                                            M21, M22, M23, M24,
                                            M31, M32, M33, M34,
                                            M41, M42, M43, M44);
            return result;
        }

        #region IDisposable Members

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // true comes from Dispose and also runs the managed path; false comes from the
            // finalizer and only releases the floats.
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
            // Keeps the finalizer from repeating a release that has already been done.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
