/*
 * Wraps the native PR joint, which combines sliding along one axis with rotation about another. It
 * is created in a world and an optional group; the anchor and both axes are read into cached
 * DVector3 objects, and the rest forwards to the native joint.
 */
namespace Skill.Ode.Joints
{
    public class DPrismaticRotoide : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DPrismaticRotoide(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreatePR(world._This, _GroupOf(group)), true);
        }


		internal DVector3 _Anchor;
		internal DVector3 _Axis1;
        internal DVector3 _Axis2;

		/// <summary>
		/// Drops the cached anchor and axes before the base class releases the joint.
		/// </summary>
		protected override void CollectManagedMemory()
		{
			_Anchor = null;
			_Axis1 = null;
			_Axis2 = null;
			base.CollectManagedMemory();
		}

		public unsafe DVector3 Anchor
		{
			get
			{
				if (_Anchor == null)
				{
					_Anchor = new DVector3();
				}
				// Refills the cached instance on every read, so earlier results change too.
				Module1.dJointGetPRAnchor(_This, _Anchor._This);
				return _Anchor;
			}
			set
			{
                Module1.dJointSetPRAnchor(_This, value.X, value.Y, value.Z);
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
				Module1.dJointGetPRAxis1(_This, _Axis1._This);
				return _Axis1;
			}
			set
			{
                Module1.dJointSetPRAxis1(_This, value.X, value.Y, value.Z);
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
				Module1.dJointGetPRAxis2(_This, _Axis2._This);
				return _Axis2;
			}
			set
			{
                Module1.dJointSetPRAxis2(_This, value.X, value.Y, value.Z);
			}
		}

		public unsafe void SetParam(DJointParameters parameter, float value) {
			Module1.dJointSetPRParam(_This, (int)parameter, value);
		}
		public unsafe float GetParam(DJointParameters parameter) {
			return Module1.dJointGetPRParam(_This, (int)parameter);
		}


		/// <summary>
		/// Adds torque through the native joint to the rotational part.
		/// </summary>
		public unsafe void AddTorque(float torque) {
			Module1.dJointAddPRTorque(_This, torque);
		}
		/// <summary>
		/// Read directly from the native joint each time; nothing is cached.
		/// </summary>
		public unsafe float Position
		{
			get
			{
				return Module1.dJointGetPRPosition(_This);
			}
		}
		public unsafe float PositionRate
		{
			get
			{
				return Module1.dJointGetPRPositionRate(_This);
			}
		}


    }
}
