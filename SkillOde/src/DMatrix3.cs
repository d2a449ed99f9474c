using System;
using System.Runtime.InteropServices;


namespace Skill.Ode
{
    public partial class DMatrix3 : DIUnmanagedPointer, System.IDisposable
    {
        /// <summary>
        /// Set only by _SetPointer; when true, _DestroyPointer hands _This to Module1.delete, so this
        /// wrapper owns the native buffer.
        /// </summary>
        internal bool _Free;
        /// <summary>
        /// True after _DestroyPointer has run; _This is then null and the indexers must not be
        /// used.
        /// </summary>
        internal bool _Disposed;
        /// <summary>
        /// Base address of the twelve-float buffer.
        /// </summary>
        internal unsafe global::System.Single* _This;
        
        /// <summary>
        /// Rebinds the wrapper and marks it live. It does not release a buffer held before, so use
        /// it only on a fresh or destroyed wrapper.
        /// </summary>
        internal unsafe void _SetPointer(global::System.Single* instance, bool free)
        {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }
        
        internal unsafe DMatrix3(global::System.Single* instance)
        {
            this._SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates a 3x4 matrix, cleared to zero; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DMatrix3()
        {
            // Ownership is recorded so that Dispose returns the buffer through Module1.delete.
            _SetPointer(Module1.NewFloats(12), true);
        }
        /// <summary>
        /// Holds no managed state to release; it is virtual so subclasses can drop their own caches
        /// during Dispose(true).
        /// </summary>
        protected virtual void CollectManagedMemory()
        {
            
        }
        
        public virtual bool Disposed
        {
            get
            {
                global::System.Boolean __ret = _Disposed;
                return __ret;
            }
        }
        
        /// <summary>
        /// Clears managed state only on the first call, then always runs _DestroyPointer, which is
        /// harmless when repeated.
        /// </summary>
        void _DisposePointer()
        {
            if ((_Disposed == false))
            {
                this.CollectManagedMemory();
            }
            _DestroyPointer();
        }
        
        /// <summary>
        /// Deletes only an owned, still-present buffer, then nulls the pointer and marks the
        /// wrapper disposed.
        /// </summary>
        unsafe void _DestroyPointer()
        {
            if (((_Free 
                        && (_This != null))))
            {
                Module1.delete(_This);
            }
            _This = null;
            _Free = false;
            _Disposed = true;
        }
        
        /// <summary>
        /// Raw buffer address; IntPtr.Zero once disposed.
        /// </summary>
        public virtual unsafe global::System.IntPtr UnmanagedPointer
        {
            get
            {
                global::System.IntPtr __ret = new global::System.IntPtr(_This);
                return __ret;
            }
        }
        
        /// <summary>
        /// Row i, column j of the padded layout, with i in 0..2 and j in 0..3. For example, this[1,
        /// 2] reads _This[1*4 + 2] = _This[6]. Indices are not range-checked.
        /// </summary>
        public unsafe global::System.Single this[int i, int j]
        {
            get
            {
                global::System.Single __ret = _This[((i * 4) 
                            + j)];
                return __ret;
            }
            set
            {
                _This[((i * 4) 
                            + j)] = value;
            }
        }
        
        /// <summary>
        /// Flat access to the twelve floats, index 0..11 with the padding slots included.
        /// </summary>
        public unsafe global::System.Single this[int index]
        {
            get
            {
                global::System.Single __ret = _This[index];
                return __ret;
            }
            set
            {
                _This[index] = value;
            }
        }
        
        /// <summary>
        /// The M properties name slots by column digit then row digit: Mab reads _This[(b-1)*4 +
        /// (a-1)]. So M11 is slot 0, M21 is slot 1 and M12 is slot 4, and Mab always equals
        /// this[b-1, a-1].
        /// </summary>
        public unsafe float M11
        {
            get
            {
                global::System.Single __ret = *_This;
                return __ret;
            }
            set
            {
                *_This = value;
            }
        }
        
        public unsafe float M21
        {
            get
            {
                global::System.Single __ret = _This[1];
                return __ret;
            }
            set
            {
                _This[1] = value;
            }
        }
        
        public unsafe float M31
        {
            get
            {
                global::System.Single __ret = _This[2];
                return __ret;
            }
            set
            {
                _This[2] = value;
            }
        }
        
        /// <summary>
        /// M41, M42 and M43 are the padding slots 3, 7 and 11 at the end of each row.
        /// </summary>
        public unsafe float M41
        {
            get
            {
                global::System.Single __ret = _This[3];
                return __ret;
            }
            set
            {
                _This[3] = value;
            }
        }
        
        public unsafe float M12
        {
            get
            {
                global::System.Single __ret = _This[4];
                return __ret;
            }
            set
            {
                _This[4] = value;
            }
        }
        
        public unsafe float M22
        {
            get
            {
                global::System.Single __ret = _This[5];
                return __ret;
            }
            set
            {
                _This[5] = value;
            }
        }
        
        public unsafe float M32
        {
            get
            {
                global::System.Single __ret = _This[6];
                return __ret;
            }
            set
            {
                _This[6] = value;
            }
        }
        
        public unsafe float M42
        {
            get
            {
                global::System.Single __ret = _This[7];
                return __ret;
            }
            set
            {
                _This[7] = value;
            }
        }
        
        /// <summary>
        /// M13 is this[2, 0], the first slot of the third row.
        /// </summary>
        public unsafe float M13
        {
            get
            {
                global::System.Single __ret = _This[8];
                return __ret;
            }
            set
            {
                _This[8] = value;
            }
        }
        
        public unsafe float M23
        {
            get
            {
                global::System.Single __ret = _This[9];
                return __ret;
            }
            set
            {
                _This[9] = value;
            }
        }
        
        public unsafe float M33
        {
            get
            {
                global::System.Single __ret = _This[10];
                return __ret;
            }
            set
            {
                _This[10] = value;
            }
        }
        
        public unsafe float M43
        {
            get
            {
                global::System.Single __ret = _This[11];
                return __ret;
            }
            set
            {
                _This[11] = value;
            }
        }
        
        /// <summary>
        /// Each read allocates a new owned matrix set to identity; the caller must Dispose it.
        /// </summary>
        public static DMatrix3 Identity
        {
            get
            {
                global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
                r_ret = new global::Skill.Ode.DMatrix3();
                r_ret.SetIdentity();
                global::Skill.Ode.DMatrix3 __ret = r_ret;
                return __ret;
            }
        }
        
        /// <summary>
        /// Puts 1 in slots 0, 5 and 10 (the diagonal) and 0 in the rest, padding included.
        /// </summary>
        public unsafe void SetIdentity()
        {
            Module1.dRSetIdentity(_This);
        }
        
        /// <summary>
        /// Builds the rotation by angle radians about the axis. Only X, Y and Z of the vector are
        /// read; its fourth component is ignored.
        /// </summary>
        public unsafe void SetFromAxisAndAngle(global::Skill.Ode.DVector4 axis, global::System.Single angle)
        {
            Module1.dRFromAxisAndAngle(_This, axis.X, axis.Y, axis.Z, angle);
        }
        
        public unsafe void SetFromAxisAndAngle(global::Skill.Ode.DVector3 axis, global::System.Single angle)
        {
            Module1.dRFromAxisAndAngle(_This, axis.X, axis.Y, axis.Z, angle);
        }
        
        public unsafe void SetFromAxisAndAngle(global::System.Single ax, global::System.Single ay, global::System.Single az, global::System.Single angle)
        {
            Module1.dRFromAxisAndAngle(_This, ax, ay, az, angle);
        }
        
        public static DMatrix3 FromAxisAndAngle(global::Skill.Ode.DVector4 axis, global::System.Single angle)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFromAxisAndAngle(axis, angle);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        public static DMatrix3 FromAxisAndAngle(global::Skill.Ode.DVector3 axis, global::System.Single angle)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFromAxisAndAngle(axis, angle);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        public static DMatrix3 FromAxisAndAngle(global::System.Single ax, global::System.Single ay, global::System.Single az, global::System.Single angle)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFromAxisAndAngle(ax, ay, az, angle);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Rotation built from the Euler angles phi, theta and psi in ODE's convention.
        /// </summary>
        public unsafe void SetFromEulerAngles(global::System.Single phi, global::System.Single theta, global::System.Single psi)
        {
            Module1.dRFromEulerAngles(_This, phi, theta, psi);
        }
        
        public static DMatrix3 FromEulerAngles(global::System.Single phi, global::System.Single theta, global::System.Single psi)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFromEulerAngles(phi, theta, psi);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Rotation whose x axis points along a and whose y axis lies in the plane of a and b. Only
        /// X, Y and Z of each vector are read.
        /// </summary>
        public unsafe void SetFrom2Axes(global::Skill.Ode.DVector4 a, global::Skill.Ode.DVector4 b)
        {
            Module1.dRFrom2Axes(_This, a.X, a.Y, a.Z, b.X, b.Y, b.Z);
        }
        
        public unsafe void SetFrom2Axes(global::Skill.Ode.DVector3 a, global::Skill.Ode.DVector3 b)
        {
            Module1.dRFrom2Axes(_This, a.X, a.Y, a.Z, b.X, b.Y, b.Z);
        }
        
        public unsafe void SetFrom2Axes(global::System.Single ax, global::System.Single ay, global::System.Single az, global::System.Single bx, global::System.Single by, global::System.Single bz)
        {
            Module1.dRFrom2Axes(_This, ax, ay, az, bx, by, bz);
        }
        
        /// <summary>
        /// The vector overloads unpack X, Y and Z and defer to the six-float SetFrom2Axes.
        /// </summary>
        public static DMatrix3 From2Axes(global::Skill.Ode.DVector4 a, global::Skill.Ode.DVector4 b)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFrom2Axes(a.X, a.Y, a.Z, b.X, b.Y, b.Z);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        public static DMatrix3 From2Axes(global::Skill.Ode.DVector3 a, global::Skill.Ode.DVector3 b)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFrom2Axes(a.X, a.Y, a.Z, b.X, b.Y, b.Z);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        public static DMatrix3 From2Axes(global::System.Single ax, global::System.Single ay, global::System.Single az, global::System.Single bx, global::System.Single by, global::System.Single bz)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFrom2Axes(ax, ay, az, bx, by, bz);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Rotation whose z axis points along a; ODE chooses the other two axes.
        /// </summary>
        public unsafe void SetFromZAxis(global::Skill.Ode.DVector4 a)
        {
            Module1.dRFromZAxis(_This, a.X, a.Y, a.Z);
        }
        
        public unsafe void SetFromZAxis(global::Skill.Ode.DVector3 a)
        {
            Module1.dRFromZAxis(_This, a.X, a.Y, a.Z);
        }
        
        public unsafe void SetFromZAxis(global::System.Single ax, global::System.Single ay, global::System.Single az)
        {
            Module1.dRFromZAxis(_This, ax, ay, az);
        }
        
        public static DMatrix3 FromZAxis(global::Skill.Ode.DVector4 a)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFromZAxis(a.X, a.Y, a.Z);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        public static DMatrix3 FromZAxis(global::Skill.Ode.DVector3 a)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFromZAxis(a.X, a.Y, a.Z);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        public static DMatrix3 FromZAxis(global::System.Single ax, global::System.Single ay, global::System.Single az)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            r_ret.SetFromZAxis(ax, ay, az);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Converts q, stored in W, X, Y, Z slot order, into this rotation.
        /// </summary>
        public unsafe void SetFromQuaternion(global::Skill.Ode.DQuaternion q)
        {
            Module1.dRfromQ(_This, q._This);
        }
        
        public static unsafe DMatrix3 FromQuaternion(global::Skill.Ode.DQuaternion q)
        {
            global::Skill.Ode.DMatrix3 r_ret = default(global::Skill.Ode.DMatrix3);
            r_ret = new global::Skill.Ode.DMatrix3();
            Module1.dRfromQ(r_ret._This, q._This);
            global::Skill.Ode.DMatrix3 __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Clears all twelve slots, padding included.
        /// </summary>
        public unsafe void SetZero()
        {
            Module1.dSetZero(_This, 12);
        }
        
        /// <summary>
        /// Fills all twelve slots with value, padding included; for example, SetValue(2) also
        /// leaves M41 at 2.
        /// </summary>
        public unsafe void SetValue(global::System.Single value)
        {
            Module1.dSetValue(_This, 12, value);
        }
        
        /// <summary>
        /// Writes the product B times C into A, each treated as 3x3 in ODE's padded layout.
        /// </summary>
        public static unsafe void Multiply0(global::Skill.Ode.DMatrix3 A, global::Skill.Ode.DMatrix3 B, global::Skill.Ode.DMatrix3 C)
        {
            Module1.dMultiply0(A._This, B._This, C._This, 3, 3, 3);
        }
        
        /// <summary>
        /// A receives the transpose of B times C.
        /// </summary>
        public static unsafe void Multiply1(global::Skill.Ode.DMatrix3 A, global::Skill.Ode.DMatrix3 B, global::Skill.Ode.DMatrix3 C)
        {
            Module1.dMultiply1(A._This, B._This, C._This, 3, 3, 3);
        }
        
        /// <summary>
        /// A receives B times the transpose of C.
        /// </summary>
        public static unsafe void Multiply2(global::Skill.Ode.DMatrix3 A, global::Skill.Ode.DMatrix3 B, global::Skill.Ode.DMatrix3 C)
        {
            Module1.dMultiply2(A._This, B._This, C._This, 3, 3, 3);
        }
        
        /// <summary>
        /// Each brace group shares the first digit. The first group, {M11 M12 M13}, prints slots 0,
        /// 4 and 8, and the last group prints the padding slots 3, 7 and 11. The doubled braces
        /// emit literal braces.
        /// </summary>
        public override string ToString()
        {
            string __ret = string.Format("{{{{M11:{0} M12:{1} M13:{2}}} {{M21:{3} M22:{4} M23:{5}}} {{M31:{6} M32:{7} M33:{8}}} {{M41:" +
                    "{9} M42:{10} M43:{11}}}}}", this.M11, this.M12, this.M13, this.M21, this.M22, this.M23, this.M31, this.M32, this.M33, this.M41, 
                    this.M42, this.M43);
            return __ret;
        }
        
        /// <summary>
        /// true comes from Dispose() and runs CollectManagedMemory first; false only releases
        /// native memory.
        /// </summary>
        protected virtual void Dispose([MarshalAsAttribute(UnmanagedType.U1)] bool disposing)
        {
            if ((disposing == true))
            {
                this._DisposePointer();
            }
            else
            {
                this._DestroyPointer();
            }
        }
        
        public void Dispose()
        {
            this.Dispose(disposing: true);
            System.GC.SuppressFinalize(this);
        }
    }
}
