/*
 * Wraps a native universal joint that the constructor creates for the given world and group, with
 * every member forwarding to a native function through the stored handle. Anchor1, Anchor2, Axis1
 * and Axis2 each keep one DVector3 that is allocated on first read and refilled from the joint on
 * every read. CollectManagedMemory clears all four before the base cleanup. Only Anchor1, Axis1
 * and Axis2 can be set, and angles and rates are read without caching.
 */
namespace Skill.Ode.Joints
{
    /// <summary>
    /// A Universal joint
    /// </summary>
    public unsafe class DUniversal : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DUniversal(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreateUniversal(world._This, _GroupOf(group)), true);
        }

        /// <summary>
        /// These are cached getter results: a vector returned by a property is the same object that
        /// the next read of that property overwrites.
        /// </summary>
        internal DVector3 _Anchor1;
        internal DVector3 _Axis1;
        internal DVector3 _Axis2;
        internal DVector3 _Anchor2;

        protected override void CollectManagedMemory()
        {
            this._Axis1 = null;
            this._Axis2 = null;
            this._Anchor1 = null;
            this._Anchor2 = null;
            base.CollectManagedMemory();
        }

        public DVector3 Anchor1
        {
            get
            {
                if (_Anchor1 == null)
                {
                    _Anchor1 = new DVector3();
                }
                // Anchor1 reads and writes the native universal anchor; Anchor2 below has its own
                // native getter and no setter.
                Module1.dJointGetUniversalAnchor(_This, _Anchor1._This);
                return _Anchor1;
            }
            set
            {
                // Only the three components of value are passed; a null value throws here.
                Module1.dJointSetUniversalAnchor(_This, value._This[0], value._This[1], value._This[2]);
            }
        }

        public DVector3 Axis1
        {
            get
            {
                if (_Axis1 == null)
                {
                    _Axis1 = new DVector3();
                }
                Module1.dJointGetUniversalAxis1(_This, _Axis1._This);
                return _Axis1;
            }
            set
            {
                Module1.dJointSetUniversalAxis1(_This, value._This[0], value._This[1], value._This[2]);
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
                Module1.dJointGetUniversalAxis2(_This, _Axis2._This);
                return _Axis2;
            }
            set
            {
                Module1.dJointSetUniversalAxis2(_This, value._This[0], value._This[1], value._This[2]);
            }
        }

        /// <summary>
        /// The parameter goes to the native call as its integer value, so the axis 2 group is
        /// chosen by the 0x100 offset; for example, LoStop2 is 0x100.
        /// </summary>
        public void SetParam(DJointParameters parameter, float value)
        {
            Module1.dJointSetUniversalParam(_This, (int)parameter, value);
        }

        public float GetParam(DJointParameters parameter)
        {
            return Module1.dJointGetUniversalParam(_This, (int)parameter);
        }

        /// <summary>
        /// Both torques reach the native joint in a single call.
        /// </summary>
        public void AddTorques(float torque1, float torque2)
        {
            Module1.dJointAddUniversalTorques(_This, torque1, torque2);
        }

        public DVector3 Anchor2
        {
            get
            {
                if (_Anchor2 == null)
                {
                    _Anchor2 = new DVector3();
                }
                Module1.dJointGetUniversalAnchor2(_This, _Anchor2._This);
                return _Anchor2;
            }
        }
        /// <summary>
        /// Each access queries the native joint, so every read costs one native call.
        /// </summary>
        public float Angle1 { get { return Module1.dJointGetUniversalAngle1(_This); } }
        public float Angle2 { get { return Module1.dJointGetUniversalAngle2(_This); } }
        public float Angle1Rate { get { return Module1.dJointGetUniversalAngle1Rate(_This); } }
        public float Angle2Rate { get { return Module1.dJointGetUniversalAngle2Rate(_This); } }
    } // end of the Universal class
} // end of the ODE.Joints namespace
