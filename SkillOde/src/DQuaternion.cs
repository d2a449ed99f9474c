/*
 * Wraps an ODE quaternion, four floats stored with W first, as a managed object whose properties
 * read and write the native slots directly. The parameterless and (x, y, z, w) constructors
 * allocate an owned buffer, the internal constructor borrows one, and _Free decides whether
 * disposal frees it. SetIdentity, SetFromAxisAndAngle, SetFromRotation, SetDQfromW and the
 * Multiply methods overwrite this buffer through Module1 routines. The static factories create a
 * fresh owned quaternion and fill it the same way, and callers must Dispose what they create.
 */
using System;
using System.Runtime.InteropServices;


namespace Skill.Ode
{
    public partial class DQuaternion : DIUnmanagedPointer, System.IDisposable
    {
        /// <summary>
        /// When true, _DestroyPointer passes _This to Module1.delete, so this wrapper owns the four
        /// floats.
        /// </summary>
        internal bool _Free;
        /// <summary>
        /// True once _DestroyPointer has run and _This is null.
        /// </summary>
        internal bool _Disposed;
        /// <summary>
        /// Four floats in ODE's order: W at slot 0, then X, Y, Z at slots 1..3.
        /// </summary>
        internal unsafe global::System.Single* _This;
        
        internal unsafe void _SetPointer(global::System.Single* instance, bool free)
        {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }
        
        /// <summary>
        /// Borrows four floats owned elsewhere; disposing this wrapper leaves them allocated.
        /// </summary>
        internal unsafe DQuaternion(global::System.Single* instance)
        {
            this._SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates four floats, cleared to zero; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DQuaternion()
        {
            _SetPointer(Module1.NewFloats(4), true);
        }

        /// <summary>
        /// Allocates four floats set to x, y, z, w; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DQuaternion(float x, float y, float z, float w)
        {
            // Each argument goes to its named slot, so new DQuaternion(1, 2, 3, 4) leaves the
            // buffer holding 4, 1, 2, 3.
            _SetPointer(Module1.NewFloats(4), true);
            X = x;
            Y = y;
            Z = z;
            W = w;
        }
        /// <summary>
        /// Holds no managed state; it is virtual so subclasses can release their own during
        /// Dispose(true).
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
        /// Clears managed state only on the first call, then always runs _DestroyPointer, which
        /// repeated calls leave harmless.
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
        
        public virtual unsafe global::System.IntPtr UnmanagedPointer
        {
            get
            {
                global::System.IntPtr __ret = new global::System.IntPtr(_This);
                return __ret;
            }
        }
        
        /// <summary>
        /// X, Y and Z map to slots 1, 2 and 3 because W occupies slot 0.
        /// </summary>
        public unsafe float X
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
        
        public unsafe float Y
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
        
        public unsafe float Z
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
        
        public unsafe float W
        {
            get
            {
                global::System.Single __ret = _This[0];
                return __ret;
            }
            set
            {
                _This[0] = value;
            }
        }
        
        /// <summary>
        /// Each read allocates a new owned quaternion with W = 1 and X, Y, Z = 0; the caller must
        /// Dispose it.
        /// </summary>
        public static DQuaternion Identity
        {
            get
            {
                global::Skill.Ode.DQuaternion r_ret = default(global::Skill.Ode.DQuaternion);
                r_ret = new global::Skill.Ode.DQuaternion();
                r_ret.SetIdentity();
                global::Skill.Ode.DQuaternion __ret = r_ret;
                return __ret;
            }
        }
        
        public unsafe void SetIdentity()
        {
            Module1.dQSetIdentity(_This);
        }
        
        /// <summary>
        /// Only the vector's X, Y and Z are read, and angle is in radians.
        /// </summary>
        public unsafe void SetFromAxisAndAngle(global::Skill.Ode.DVector4 a, global::System.Single angle)
        {
            Module1.dQFromAxisAndAngle(_This, a.X, a.Y, a.Z, angle);
        }
        
        public unsafe void SetFromAxisAndAngle(global::Skill.Ode.DVector3 a, global::System.Single angle)
        {
            Module1.dQFromAxisAndAngle(_This, a.X, a.Y, a.Z, angle);
        }
        
        public unsafe void SetFromAxisAndAngle(global::System.Single ax, global::System.Single ay, global::System.Single az, global::System.Single angle)
        {
            Module1.dQFromAxisAndAngle(_This, ax, ay, az, angle);
        }
        
        public static DQuaternion FromAxisAndAngle(global::Skill.Ode.DVector4 a, global::System.Single angle)
        {
            global::Skill.Ode.DQuaternion r_ret = default(global::Skill.Ode.DQuaternion);
            r_ret = new global::Skill.Ode.DQuaternion();
            r_ret.SetFromAxisAndAngle(a.X, a.Y, a.Z, angle);
            global::Skill.Ode.DQuaternion __ret = r_ret;
            return __ret;
        }
        
        public static DQuaternion FromAxisAndAngle(global::Skill.Ode.DVector3 a, global::System.Single angle)
        {
            global::Skill.Ode.DQuaternion r_ret = default(global::Skill.Ode.DQuaternion);
            r_ret = new global::Skill.Ode.DQuaternion();
            r_ret.SetFromAxisAndAngle(a.X, a.Y, a.Z, angle);
            global::Skill.Ode.DQuaternion __ret = r_ret;
            return __ret;
        }
        
        public static DQuaternion FromAxisAndAngle(global::System.Single ax, global::System.Single ay, global::System.Single az, global::System.Single angle)
        {
            global::Skill.Ode.DQuaternion r_ret = default(global::Skill.Ode.DQuaternion);
            r_ret = new global::Skill.Ode.DQuaternion();
            r_ret.SetFromAxisAndAngle(ax, ay, az, angle);
            global::Skill.Ode.DQuaternion __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Writes qb times qc into this quaternion. Multiply1, Multiply2 and Multiply3 conjugate
        /// qb, qc or both before multiplying, as in ODE.
        /// </summary>
        public unsafe void Multiply0(global::Skill.Ode.DQuaternion qb, global::Skill.Ode.DQuaternion qc)
        {
            Module1.dQMultiply0(_This, qb._This, qc._This);
        }
        
        public unsafe void Multiply1(global::Skill.Ode.DQuaternion qb, global::Skill.Ode.DQuaternion qc)
        {
            Module1.dQMultiply1(_This, qb._This, qc._This);
        }
        
        public unsafe void Multiply2(global::Skill.Ode.DQuaternion qb, global::Skill.Ode.DQuaternion qc)
        {
            Module1.dQMultiply2(_This, qb._This, qc._This);
        }
        
        public unsafe void Multiply3(global::Skill.Ode.DQuaternion qb, global::Skill.Ode.DQuaternion qc)
        {
            Module1.dQMultiply3(_This, qb._This, qc._This);
        }
        
        /// <summary>
        /// Converts the padded 3x4 rotation r into this quaternion.
        /// </summary>
        public unsafe void SetFromRotation(global::Skill.Ode.DMatrix3 r)
        {
            Module1.dQfromR(_This, r._This);
        }
        
        public static unsafe DQuaternion FromRotation(global::Skill.Ode.DMatrix3 r)
        {
            global::Skill.Ode.DQuaternion r_ret = default(global::Skill.Ode.DQuaternion);
            r_ret = new global::Skill.Ode.DQuaternion();
            Module1.dQfromR(r_ret._This, r._This);
            global::Skill.Ode.DQuaternion __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Writes into this quaternion the rate of change of q under the angular velocity w,
        /// reading the first three floats of w.
        /// </summary>
        public unsafe void SetDQfromW(global::Skill.Ode.DVector3 w, global::Skill.Ode.DQuaternion q)
        {
            Module1.dDQfromW(_This, w._This, q._This);
        }
        
        public static unsafe DQuaternion DQfromW(global::Skill.Ode.DVector3 w, global::Skill.Ode.DQuaternion q)
        {
            global::Skill.Ode.DQuaternion r_ret = default(global::Skill.Ode.DQuaternion);
            r_ret = new global::Skill.Ode.DQuaternion();
            Module1.dDQfromW(r_ret._This, w._This, q._This);
            global::Skill.Ode.DQuaternion __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Prints in X, Y, Z, W order, so a buffer holding 4, 1, 2, 3 shows X: 1 Y: 2 Z: 3 W: 4.
        /// </summary>
        public override unsafe string ToString()
        {
            string __ret = string.Format("X: {0} Y: {1} Z: {2} W: {3}", _This[1], _This[2], _This[3], _This[0]);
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
