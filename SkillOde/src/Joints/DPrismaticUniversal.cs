/*
 * Wraps a native prismatic-universal joint. The constructor creates it in the given world and
 * group and stores its handle, and every member then forwards to a native function through that
 * handle. Each vector property keeps one lazily created DVector3, refills it from the native joint
 * on every read, and passes the three components on every write. CollectManagedMemory drops these
 * cached vectors before the base cleanup. AxisP is another name for Axis3.
 */
namespace Skill.Ode.Joints
{
    /// <summary>
    /// A prismatic-universal joint
    /// </summary>
    public unsafe class DPrismaticUniversal : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DPrismaticUniversal(DWorld world, DJointGroup group)
            : base(world, group)
        {
            // The native joint is created in the constructor, so it exists before any member
            // forwards to it; a null group goes through _GroupOf, giving a joint in no group as
            // the summary states.
            _SetPointer(Module1.dJointCreatePU(world._This, _GroupOf(group)), true);
        }

        /// <summary>
        /// These are cached getter results, one per vector property. Each is allocated on first
        /// read and reused afterwards, so a vector returned earlier is overwritten by the next read
        /// of the same property.
        /// </summary>
        internal DVector3 _Anchor;
        internal DVector3 _Axis1;
        internal DVector3 _Axis2;
        internal DVector3 _Axis3;

        protected override void CollectManagedMemory()
        {
            // Dropping the references lets the cached vectors be collected; a later read allocates
            // a new one.
            _Anchor = null;
            _Axis1 = null;
            _Axis2 = null;
            _Axis3 = null;
            base.CollectManagedMemory();
        }

        public DVector3 Anchor
        {
            get
            {
                if (_Anchor == null)
                {
                    _Anchor = new DVector3();
                }
                // The native call writes into the cached vector's storage, so the returned object
                // holds the joint's anchor as of this read.
                Module1.dJointGetPUAnchor(_This, _Anchor._This);
                return _Anchor;
            }
            set
            {
                // Only the three components of value are passed, so later changes to the caller's
                // vector do not reach the joint; a null value throws before the native call.
                Module1.dJointSetPUAnchor(_This, value._This[0], value._This[1], value._This[2]);
            }
        }

        public void SetAnchorDelta(DVector3 p, DVector3 d)
        {
            // Both overloads forward the same six numbers, the anchor point followed by the delta.
            Module1.dJointSetPUAnchorDelta(_This, p._This[0], p._This[1], p._This[2], d._This[0], d._This[1], d._This[2]);
        }

        public void SetAnchorDelta(float x, float y, float z, float dx, float dy, float dz)
        {
            Module1.dJointSetPUAnchorDelta(_This, x, y, z, dx, dy, dz);
        }

        public DVector3 Axis1
        {
            get
            {
                if (_Axis1 == null)
                {
                    _Axis1 = new DVector3();
                }
                Module1.dJointGetPUAxis1(_This, _Axis1._This);
                return _Axis1;
            }
            set
            {
                Module1.dJointSetPUAxis1(_This, value._This[0], value._This[1], value._This[2]);
            }
        }

        public DVector3 Axis2
        {
            get
            {
                if (_Axis2 == null)
                {
                    _Axis2 = new DVector3();
                }
                Module1.dJointGetPUAxis2(_This, _Axis2._This);
                return _Axis2;
            }
            set
            {
                Module1.dJointSetPUAxis2(_This, value._This[0], value._This[1], value._This[2]);
            }
        }

        public DVector3 Axis3
        {
            get
            {
                if (_Axis3 == null)
                {
                    _Axis3 = new DVector3();
                }
                Module1.dJointGetPUAxis3(_This, _Axis3._This);
                return _Axis3;
            }
            set
            {
                Module1.dJointSetPUAxis3(_This, value._This[0], value._This[1], value._This[2]);
            }
        }

        public DVector3 AxisP
        {
            get
            {
                // AxisP routes through Axis3, so both share the _Axis3 cache and the same native
                // getter and setter.
                return Axis3;
            }
            set
            {
                Axis3 = value;
            }
        }

        public void SetParam(DJointParameters parameter, float value)
        {
            // The enum is passed as its integer value, and later axis groups carry the 0x100
            // offset: LoStop2 passes 0x100 and HiStop2 passes 0x101.
            Module1.dJointSetPUParam(_This, (int)parameter, value);
        }

        public float GetParam(DJointParameters parameter)
        {
            return Module1.dJointGetPUParam(_This, (int)parameter);
        }

        /// <summary>
        /// These values are read from the native joint on every access and are never cached.
        /// </summary>
        public float Position { get { return Module1.dJointGetPUPosition(_This); } }
        public float PositionRate { get { return Module1.dJointGetPUPositionRate(_This); } }
        public float Angle1 { get { return Module1.dJointGetPUAngle1(_This); } }
        public float Angle1Rate { get { return Module1.dJointGetPUAngle1Rate(_This); } }
        public float Angle2 { get { return Module1.dJointGetPUAngle2(_This); } }
        public float Angle2Rate { get { return Module1.dJointGetPUAngle2Rate(_This); } }
    } // end of the PrismaticUniversal class
} // end of the ODE.Joints namespace
