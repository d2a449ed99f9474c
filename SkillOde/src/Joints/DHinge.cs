/*
 * Wraps a native hinge joint. The constructor creates it in a world and an optional group, and
 * vector properties are read through cached DVector3 objects that each native read refills.
 * Setters, torque and angle queries forward directly.
 */
namespace Skill.Ode.Joints
{
    public class DHinge : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DHinge(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreateHinge(world._This, _GroupOf(group)), true);
        }


		/// <summary>
		/// One cache per vector property. Each getter returns the same instance every time, so its
		/// contents change on the next read.
		/// </summary>
		internal DVector3 _Anchor1;
		internal DVector3 _Axis;
        internal DVector3 _Anchor2;

		protected override void CollectManagedMemory()
		{
			_Anchor1 = null;
			_Anchor2 = null;
			_Axis = null;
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
				Module1.dJointGetHingeAnchor(_This, _Anchor1._This);
				return _Anchor1;
			}
			set
			{
                Module1.dJointSetHingeAnchor(_This, value.X, value.Y, value.Z);
			}
		}
		/// <summary>
		/// Vector overload that passes p as the point and a as the second triple, identical to the
		/// six-float overload.
		/// </summary>
		public unsafe void SetAnchorDelta(DVector3 p, DVector3 a) {
			Module1.dJointSetHingeAnchorDelta(_This, p.X, p.Y, p.Z, a.X, a.Y, a.Z);
		}
		public unsafe void SetAnchorDelta(float x, float y, float z, float ax, float ay, float az)
		{
			Module1.dJointSetHingeAnchorDelta(_This, x, y, z, ax, ay, az);
		}
		public unsafe DVector3 Axis
		{
			get
			{
				if (_Axis == null)
				{
					_Axis = new DVector3();
				}
				Module1.dJointGetHingeAxis(_This, _Axis._This);
				return _Axis;
			}
			set
			{
                Module1.dJointSetHingeAxis(_This, value.X, value.Y, value.Z);
			}
		}

		/// <summary>
		/// Sets the axis to (x, y, z) and passes angle along with it in one native call.
		/// </summary>
		public unsafe void SetAxisOffset(float x, float y, float z, float angle)
		{
			Module1.dJointSetHingeAxisOffset(_This, x, y, z, angle);
		}
		
		public unsafe void SetParam(DJointParameters parameter, float value)
		{
			Module1.dJointSetHingeParam(_This, (int)parameter, value);
		}
		public unsafe float GetParam(DJointParameters parameter) {
			return Module1.dJointGetHingeParam(_This, (int)parameter);
		}


		/// <summary>
		/// Adds torque about the hinge axis through the native joint.
		/// </summary>
		public unsafe void AddTorque(float torque)
		{
			Module1.dJointAddHingeTorque(_This, torque);
		}

		/// <summary>
		/// Read-only; only a getter is exposed.
		/// </summary>
		public unsafe DVector3 Anchor2
		{
			get
			{
				if (_Anchor2 == null)
				{
					_Anchor2 = new DVector3();
				}
				Module1.dJointGetHingeAnchor2(_This, _Anchor2._This);
				return _Anchor2;
			}
		}
		/// <summary>
		/// Queried from the native joint on each read; nothing is cached.
		/// </summary>
		public unsafe float Angle
		{
			get
			{
				return Module1.dJointGetHingeAngle(_This);
			}
		}
		
		public unsafe float AngleRate
		{
			get
			{
				return Module1.dJointGetHingeAngleRate(_This);
			}
		}

    }
}
