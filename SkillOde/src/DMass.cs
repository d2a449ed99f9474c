/*
 * Wraps a native ODE dMass (total mass, centre of gravity c and inertia tensor I) in a managed
 * class whose properties and methods read and write the native struct through _This. The public
 * constructor allocates a dMass that this object owns. The internal constructor wraps existing
 * memory without taking ownership, and _Free records which case applies so that _DestroyPointer
 * knows whether to release it. Each Set* method passes _This to the matching Module1 routine,
 * which rewrites the struct in place, and each static From* method pairs a freshly owned instance
 * with the same call. Center and InteriaTensor return cached non-owning wrappers that point into
 * this struct, so they are usable only while it is alive.
 */
using System;
using System.Runtime.InteropServices;


namespace Skill.Ode
{
    public partial class DMass : DIUnmanagedPointer, System.IDisposable
    {
        /// <summary>
        /// When true, _DestroyPointer passes _This to Module1.delete, so this wrapper owns the native
        /// dMass.
        /// </summary>
        internal bool _Free;
        /// <summary>
        /// Set to true by _DestroyPointer, after which _This is null; members that dereference
        /// _This must not be used from then on. _SetPointer clears it again.
        /// </summary>
        internal bool _Disposed;
        /// <summary>
        /// Address of the native dMass. Properties and Set* methods dereference it directly, so the
        /// instance must not be used after Dispose.
        /// </summary>
        internal unsafe global::dMass* _This;
        /// <summary>
        /// Cached wrapper over the c field, created on the first Center read and reused after that;
        /// CollectManagedMemory clears it.
        /// </summary>
        internal global::Skill.Ode.DVector4 _Center;
        internal global::Skill.Ode.DMatrix3 _InteriaTensor;
        
        /// <summary>
        /// Rebinds this wrapper to instance and marks it live again. It does not release a pointer
        /// held before, so call it only on a fresh or already destroyed wrapper.
        /// </summary>
        internal unsafe void _SetPointer(global::dMass* instance, bool free)
        {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }
        
        /// <summary>
        /// Wraps a dMass owned elsewhere (free is false), so disposing this wrapper never deletes
        /// it.
        /// </summary>
        internal unsafe DMass(global::dMass* instance)
        {
            this._SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates a dMass, set to zero; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DMass()
        {
            // Raw storage of sizeof(dMass) bytes comes from Module1.@new and is passed through
            // ConstructMass. The result is recorded as owned, so that _DestroyPointer later
            // returns it through Module1.delete.
            _SetPointer(Module1.ConstructMass((global::dMass*)Module1.@new((nuint)sizeof(global::dMass))), true);
        }
        /// <summary>
        /// Drops the cached Center and InteriaTensor wrappers so they are not reused against a
        /// released struct. They never owned memory, so nothing native is freed here.
        /// </summary>
        protected virtual void CollectManagedMemory()
        {
            _Center = null;
            _InteriaTensor = null;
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
        /// Path taken by Dispose(true). Managed caches are cleared only on the first call, then
        /// _DestroyPointer always runs; a second run finds _This null and skips the delete.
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
        /// Raw dMass address as an IntPtr; it becomes IntPtr.Zero after disposal because
        /// _DestroyPointer nulls _This.
        /// </summary>
        public virtual unsafe global::System.IntPtr UnmanagedPointer
        {
            get
            {
                global::System.IntPtr __ret = new global::System.IntPtr(_This);
                return __ret;
            }
        }
        
        public unsafe float Mass
        {
            get
            {
                global::System.Single __ret = (*(_This)).mass;
                return __ret;
            }
            set
            {
                (*(_This)).mass = value;
            }
        }
        
        public unsafe DVector4 Center
        {
            get
            {
                // Re-point the cached wrapper on every read so that it follows the current _This
                // even after _SetPointer rebinds this object. Passing false keeps the wrapper
                // non-owning.
                if ((_Center != null))
                {
                    _Center._SetPointer((*(_This)).c, false);
                }
                else
                {
                    _Center = new global::Skill.Ode.DVector4((*(_This)).c);
                }
                global::Skill.Ode.DVector4 __ret = _Center;
                return __ret;
            }
            set
            {
                // Copies four floats from value's native buffer into c. value must expose at least
                // four floats, and later changes to value do not reach this mass.
                for (int i = 0; (i < 4); i = (i + 1))
                {
                    (*(_This)).c[i] = (*(value._This + i));
                }
            }
        }
        
        public unsafe DMatrix3 InteriaTensor
        {
            get
            {
                if ((_InteriaTensor != null))
                {
                    _InteriaTensor._SetPointer((*(_This)).I, false);
                }
                else
                {
                    _InteriaTensor = new global::Skill.Ode.DMatrix3((*(_This)).I);
                }
                global::Skill.Ode.DMatrix3 __ret = _InteriaTensor;
                return __ret;
            }
            set
            {
                // Copies all twelve floats of the padded 3x4 layout, including the fourth slot of
                // each row, so value must expose a full twelve-float buffer.
                for (int i = 0; (i < 12); i = (i + 1))
                {
                    (*(_This)).I[i] = (*(value._This + i));
                }
            }
        }
        
        /// <summary>
        /// Native memory is released only when this wrapper owns it and it is still present. The
        /// pointer and flags are cleared in every case, so repeated calls free nothing further.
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
        
        public static unsafe bool Check(global::Skill.Ode.DMass m)
        {
            System.Boolean __ret;
            // The native check answers 1 for a valid mass; any other result maps to false. m must
            // be non-null and not yet disposed, since its _This is read directly.
            if ((Module1.dMassCheck(m._This) == 1))
            {
                __ret = true;
            }
            else
            {
                __ret = false;
            }
            return __ret;
        }
        
        public unsafe void SetZero()
        {
            Module1.dMassSetZero(_This);
        }
        
        /// <summary>
        /// Each read allocates a new owned DMass that the caller must Dispose.
        /// </summary>
        public static DMass Zero
        {
            get
            {
                global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
                r_ret = new global::Skill.Ode.DMass();
                r_ret.SetZero();
                global::Skill.Ode.DMass __ret = r_ret;
                return __ret;
            }
        }
        
        /// <summary>
        /// Writes the mass, the centre of gravity (cgx, cgy, cgz) and the symmetric inertia tensor,
        /// given by its diagonal entries I11, I22, I33 and its off-diagonal entries I12, I13, I23.
        /// </summary>
        public unsafe void SetParameters(float themass, float cgx, float cgy, float cgz, float I11, float I22, float I33, float I12, 
                float I13, float I23)
        {
            Module1.dMassSetParameters(_This, themass, cgx, cgy, cgz, I11, 
                    I22, I33, I12, I13, I23);
        }
        
        /// <summary>
        /// Factory form of SetParameters. Like every From* method here, it returns a new owned
        /// instance that the caller must Dispose.
        /// </summary>
        public static DMass FromParameters(float themass, float cgx, float cgy, float cgz, float I11, float I22, float I33, float I12, 
                float I13, float I23)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            r_ret.SetParameters(themass, cgx, cgy, cgz, I11, I22, I33, I12, I13, I23);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// ODE fills in the mass and inertia of a solid sphere from its density and radius.
        /// </summary>
        public unsafe void SetSphere(float density, float radius)
        {
            Module1.dMassSetSphere(_This, density, radius);
        }
        
        public static unsafe DMass FromSphere(float density, float radius)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetSphere(r_ret._This, density, radius);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Same sphere shape as SetSphere, but the total mass is given and the density follows from
        /// it.
        /// </summary>
        public unsafe void SetSphereTotal(float total_mass, float radius)
        {
            Module1.dMassSetSphereTotal(_This, total_mass, radius);
        }
        
        public static unsafe DMass FromSphereTotal(float total_mass, float radius)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetSphereTotal(r_ret._This, total_mass, radius);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// direction selects the long axis as 1, 2 or 3 for x, y or z, as ODE expects.
        /// </summary>
        public unsafe void SetCapsule(float density, int direction, float radius, float length)
        {
            Module1.dMassSetCapsule(_This, density, direction, radius, length);
        }
        
        public static unsafe DMass FromCapsule(float density, int direction, float radius, float length)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetCapsule(r_ret._This, density, direction, radius, length);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        public unsafe void SetCapsuleTotal(float total_mass, int direction, float radius, float length)
        {
            Module1.dMassSetCapsuleTotal(_This, total_mass, direction, radius, length);
        }
        
        public static unsafe DMass FromCapsuleTotal(float total_mass, int direction, float radius, float length)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetCapsuleTotal(r_ret._This, total_mass, direction, radius, length);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        public unsafe void SetCylinder(float density, int direction, float radius, float length)
        {
            Module1.dMassSetCylinder(_This, density, direction, radius, length);
        }
        
        public static unsafe DMass FromCylinder(float density, int direction, float radius, float length)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetCylinder(r_ret._This, density, direction, radius, length);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        public unsafe void SetCylinderTotal(float total_mass, int direction, float radius, float length)
        {
            Module1.dMassSetCylinderTotal(_This, total_mass, direction, radius, length);
        }
        
        public static unsafe DMass FromCylinderTotal(float total_mass, int direction, float radius, float length)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetCylinderTotal(r_ret._This, total_mass, direction, radius, length);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// A capped cylinder is the capsule shape, so this calls the same native capsule routine as
        /// SetCapsule with identical arguments.
        /// </summary>
        public unsafe void SetCappedCylinder(float density, int direction, float radius, float length)
        {
            Module1.dMassSetCapsule(_This, density, direction, radius, length);
        }
        
        public static unsafe DMass FromCappedCylinder(float density, int direction, float radius, float length)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetCapsule(r_ret._This, density, direction, radius, length);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        public unsafe void SetCappedCylinderTotal(float total_mass, int direction, float radius, float length)
        {
            Module1.dMassSetCapsuleTotal(_This, total_mass, direction, radius, length);
        }
        
        public static unsafe DMass FromCappedCylinderTotal(float total_mass, int direction, float radius, float length)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetCapsuleTotal(r_ret._This, total_mass, direction, radius, length);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Reads the first three floats of l as the side lengths along x, y and z.
        /// </summary>
        public unsafe void SetBox(float density, global::Skill.Ode.DVector3 l)
        {
            Module1.dMassSetBox(_This, density, (*(l._This + 0)), (*(l._This + 1)), (*(l._This + 2)));
        }
        
        public unsafe void SetBox(float density, float lx, float ly, float lz)
        {
            Module1.dMassSetBox(_This, density, lx, ly, lz);
        }
        
        public static unsafe DMass FromBox(float density, global::Skill.Ode.DVector3 l)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetBox(r_ret._This, density, (*(l._This + 0)), (*(l._This + 1)), (*(l._This + 2)));
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        public static unsafe DMass FromBox(float density, float lx, float ly, float lz)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetBox(r_ret._This, density, lx, ly, lz);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        public unsafe void SetBoxTotal(float total_mass, global::Skill.Ode.DVector3 l)
        {
            Module1.dMassSetBoxTotal(_This, total_mass, (*(l._This + 0)), (*(l._This + 1)), (*(l._This + 2)));
        }
        
        public unsafe void SetBoxTotal(float total_mass, float lx, float ly, float lz)
        {
            Module1.dMassSetBoxTotal(_This, total_mass, lx, ly, lz);
        }
        
        public static unsafe DMass FromBoxTotal(float total_mass, global::Skill.Ode.DVector3 l)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetBoxTotal(r_ret._This, total_mass, (*(l._This + 0)), (*(l._This + 1)), (*(l._This + 2)));
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        public static unsafe DMass FromBoxTotal(float total_mass, float lx, float ly, float lz)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetBoxTotal(r_ret._This, total_mass, lx, ly, lz);
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// mesh._Geom() supplies the native geometry whose triangles define the mass distribution.
        /// </summary>
        public unsafe void SetTrimesh(float density, global::Skill.Ode.Geometries.DTriMesh mesh)
        {
            Module1.dMassSetTrimesh(_This, density, mesh._Geom());
        }
        
        public static unsafe DMass FromTrimesh(float density, global::Skill.Ode.Geometries.DTriMesh mesh)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetTrimesh(r_ret._This, density, mesh._Geom());
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        public unsafe void SetTrimeshTotal(float total_mass, global::Skill.Ode.Geometries.DTriMesh mesh)
        {
            Module1.dMassSetTrimeshTotal(_This, total_mass, mesh._Geom());
        }
        
        public static unsafe DMass FromTrimeshTotal(float total_mass, global::Skill.Ode.Geometries.DTriMesh mesh)
        {
            global::Skill.Ode.DMass r_ret = default(global::Skill.Ode.DMass);
            r_ret = new global::Skill.Ode.DMass();
            Module1.dMassSetTrimeshTotal(r_ret._This, total_mass, mesh._Geom());
            global::Skill.Ode.DMass __ret = r_ret;
            return __ret;
        }
        
        /// <summary>
        /// Rescales the mass parameters so the total becomes newmass while the centre stays put.
        /// For example, adjusting a mass of 2 to 4 doubles every inertia entry.
        /// </summary>
        public unsafe void Adjust(float newmass)
        {
            Module1.dMassAdjust(_This, newmass);
        }
        
        /// <summary>
        /// Shifts the mass distribution by t, reading the first three floats of its buffer.
        /// </summary>
        public unsafe void Translate(global::Skill.Ode.DVector3 t)
        {
            Module1.dMassTranslate(_This, (*(t._This + 0)), (*(t._This + 1)), (*(t._This + 2)));
        }
        
        public unsafe void Translate(float x, float y, float z)
        {
            Module1.dMassTranslate(_This, x, y, z);
        }
        
        /// <summary>
        /// Rotates the inertia tensor and centre by the padded 3x4 rotation held in r.
        /// </summary>
        public unsafe void Rotate(DMatrix3 r)
        {
            Module1.dMassRotate(_This, r._This);
        }
        
        /// <summary>
        /// Accumulates b into this mass in place; b itself is not modified.
        /// </summary>
        public unsafe void Add(DMass b)
        {
            Module1.dMassAdd(_This, b._This);
        }
        
        /// <summary>
        /// true comes from Dispose() and may clear managed caches first. false only releases native
        /// memory and touches no other managed object.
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
            // Native memory is already handled, so the finalizer need not run.
            System.GC.SuppressFinalize(this);
        }
    }
}
