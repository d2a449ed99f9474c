namespace Skill.Ode.Joints
{
    /// <summary>
    /// A slider joint
    /// </summary>
    public unsafe class DSlider : DJoint
    {
        /// <summary>
        /// Created lazily and reused, so every Axis read returns the same instance, refreshed in
        /// place.
        /// </summary>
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
                // Overwrites the shared vector, so an earlier result changes along with it.
                GJointGetSliderAxis(_This, _Axis._This);
                return _Axis;
            }
            set
            {
                GJointSetSliderAxis(_This, value._This[0], value._This[1], value._This[2]);
            }
        }

        /// <summary>
        /// The point comes first and then the direction, six components in total.
        /// </summary>
        public void SetAxisDelta(DVector3 p, DVector3 d)
        {
            GJointSetSliderAxisDelta(_This, p._This[0], p._This[1], p._This[2], d._This[0], d._This[1], d._This[2]);
        }

        public void SetAxisDelta(float x, float y, float z, float ax, float ay, float az)
        {
            GJointSetSliderAxisDelta(_This, x, y, z, ax, ay, az);
        }

        public void SetParam(DJointParameters parameter, float value)
        {
            GJointSetSliderParam(_This, (int)parameter, value);
        }

        public float GetParam(DJointParameters parameter)
        {
            return GJointGetSliderParam(_This, (int)parameter);
        }

        /// <summary>
        /// Force is applied along the slider axis through the native call; nothing is stored on the
        /// managed side.
        /// </summary>
        public void AddForce(float force)
        {
            GJointAddSliderForce(_This, force);
        }

        public float Position { get { return GJointGetSliderPosition(_This); } }
        public float PositionRate { get { return GJointGetSliderPositionRate(_This); } }
    } // end of the Slider class
} // end of the ODE.Joints namespace
