/*
 * Wraps a native hinge-2 joint with two axes. The constructor creates it in a world and an
 * optional group, and anchors and axes are read into cached DVector3 objects refilled on each
 * access. Parameters, torques, the angle and the rates forward to the native joint. Anchor2 has no
 * setter, and only the first axis exposes an angle, while both expose rates.
 */
namespace Skill.Ode.Joints
{
    public class DHinge2 : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DHinge2(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreateHinge2(world._This, _GroupOf(group)), true);
        }


		internal DVector3 _Anchor1;
		internal DVector3 _Anchor2;
		internal DVector3 _Axis1;
        internal DVector3 _Axis2;

		/// <summary>
		/// Drops the four cached vectors before the base class releases the joint.
		/// </summary>
		protected override void CollectManagedMemory()
		{
			_Anchor1 = null;
			_Anchor2 = null;
			_Axis1 = null;
			_Axis2 = null;
			base.CollectManagedMemory();
		}



		public unsafe DVector3 Anchor1
		{
			get
			{
				if (_Anchor1 == null)
				{
					_Anchor1 = new DVector3();
				}
				Module1.dJointGetHinge2Anchor(_This, _Anchor1._This);
				return _Anchor1;
			}
			set
			{
                Module1.dJointSetHinge2Anchor(_This, value.X, value.Y, value.Z);
			}
		}
		public unsafe DVector3 Anchor2
		{
			get
			{
				if (_Anchor2 == null)
				{
					_Anchor2 = new DVector3();
				}
				// Refills the same cached instance each time, so earlier results also change.
				Module1.dJointGetHinge2Anchor2(_This, _Anchor2._This);
				return _Anchor2;
			}
		}
		public unsafe DVector3 Axis1
		{
			get
			{
				if (_Axis1 == null)
				{
					_Axis1 = new DVector3();
				}
				Module1.dJointGetHinge2Axis1(_This, _Axis1._This);
				return _Axis1;
			}
			set
			{
				// Copies the three components into the native joint; value itself is not kept.
				Module1.dJointSetHinge2Axis1(_This, value.X, value.Y, value.Z);
			}
		}
		public unsafe DVector3 Axis2
		{
			get
			{
				if (_Axis2 == null)
				{
					_Axis2 = new DVector3();
				}
				Module1.dJointGetHinge2Axis2(_This, _Axis2._This);
				return _Axis2;
			}
			set
			{
				Module1.dJointSetHinge2Axis2(_This, value.X, value.Y, value.Z);
			}
		}

		public unsafe void  SetParam(DJointParameters parameter, float value) {
			Module1.dJointSetHinge2Param(_This, (int)parameter, value);
		}
		public unsafe float GetParam(DJointParameters parameter) {
			return Module1.dJointGetHinge2Param(_This, (int)parameter);
		}
		
		
		/// <summary>
		/// torque1 and torque2 go to the first and second axes, in that order.
		/// </summary>
		public unsafe void AddTorques(float torque1, float torque2) {
			Module1.dJointAddHinge2Torques(_This, torque1, torque2);
		}


        public unsafe float Angle1
        {
            get 
			{ 
				return Module1.dJointGetHinge2Angle1(_This); 
			}
        }
		public unsafe float Angle1Rate
        {
            get 
			{ 
				return Module1.dJointGetHinge2Angle1Rate(_This); 
			}
        }
        public unsafe float Angle2Rate
        {
            get 
			{ 
				return Module1.dJointGetHinge2Angle2Rate(_This); 
			}
        }
    }
}
