/*
 * Wraps a native slider joint that the constructor creates for the given world and group; every
 * member forwards to a native function through the stored handle. Axis keeps a single DVector3
 * that is allocated on first read and refilled on each later read, while setting it passes the
 * three components. CollectManagedMemory clears that cached vector before the base cleanup.
 */
namespace Skill.Ode.Joints
{
    /// <summary>
    /// A slider joint
    /// </summary>
    public unsafe class DSlider : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DSlider(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreateSlider(world._This, _GroupOf(group)), true);
        }

        internal DVector3 _Axis;

        protected override void CollectManagedMemory()
        {
            this._Axis = null;
            base.CollectManagedMemory();
        }

        public DVector3 Axis
        {
            get
            {
                if (_Axis == null)
                {
                    _Axis = new DVector3();
                }
                // The same cached instance is returned each time, so an earlier result changes
                // when Axis is read again.
                Module1.dJointGetSliderAxis(_This, _Axis._This);
                return _Axis;
            }
            set
            {
                Module1.dJointSetSliderAxis(_This, value._This[0], value._This[1], value._This[2]);
            }
        }

        /// <summary>
        /// Both overloads forward the same six values, a point followed by an axis.
        /// </summary>
        public void SetAxisDelta(DVector3 p, DVector3 d)
        {
            Module1.dJointSetSliderAxisDelta(_This, p._This[0], p._This[1], p._This[2], d._This[0], d._This[1], d._This[2]);
        }

        public void SetAxisDelta(float x, float y, float z, float ax, float ay, float az)
        {
            Module1.dJointSetSliderAxisDelta(_This, x, y, z, ax, ay, az);
        }

        public void SetParam(DJointParameters parameter, float value)
        {
            Module1.dJointSetSliderParam(_This, (int)parameter, value);
        }

        public float GetParam(DJointParameters parameter)
        {
            return Module1.dJointGetSliderParam(_This, (int)parameter);
        }

        /// <summary>
        /// The force goes straight to the native joint; Position and PositionRate below are read
        /// fresh on each access.
        /// </summary>
        public void AddForce(float force)
        {
            Module1.dJointAddSliderForce(_This, force);
        }

        public float Position { get { return Module1.dJointGetSliderPosition(_This); } }
        public float PositionRate { get { return Module1.dJointGetSliderPositionRate(_This); } }
    } // end of the Slider class
} // end of the ODE.Joints namespace
