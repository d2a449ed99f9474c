/*
 * Wraps a native piston joint created in a world and an optional group. Its anchors and axis are
 * read into cached DVector3 objects refilled from the native joint on each access, while setters,
 * force, position and angle queries forward directly. Anchor2 has a getter only.
 */
namespace Skill.Ode.Joints
{
    public class DPiston : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DPiston(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreatePiston(world._This, _GroupOf(group)), true);
        }


		internal DVector3 _Anchor1;
		internal DVector3 _Axis;
        internal DVector3 _Anchor2;
        
		/// <summary>
		/// Drops the three cached vectors before the base class releases the joint.
		/// </summary>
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
				Module1.dJointGetPistonAnchor(_This, _Anchor1._This);
				return _Anchor1;
			}
			set
			{
                Module1.dJointSetPistonAnchor(_This, value.X, value.Y, value.Z);
			}
		}
		/// <summary>
		/// Vector overload: p supplies the first triple and d the second, in the same order as the
		/// float overload.
		/// </summary>
		public unsafe void SetAnchorOffset(DVector3 p, DVector3 d) {
			Module1.dJointSetPistonAnchorOffset(_This, p.X, p.Y, p.Z, d.X, d.Y, d.Z);
		}
		public unsafe void SetAnchorOffset(float x, float y, float z, float dx, float dy, float dz) {
			Module1.dJointSetPistonAnchorOffset(_This, x, y, z, dx, dy, dz);
		}
		public unsafe DVector3 Axis
		{
			get
			{
				if (_Axis == null)
				{
					_Axis = new DVector3();
				}
				Module1.dJointGetPistonAxis(_This, _Axis._This);
				return _Axis;
			}
			set
			{
                Module1.dJointSetPistonAxis(_This, value.X, value.Y, value.Z);
			}
		}

		public unsafe void SetParam(DJointParameters parameter, float value) {
			Module1.dJointSetPistonParam(_This, (int)parameter, value);
		}
		public unsafe float GetParam(DJointParameters parameter) {
			return Module1.dJointGetPistonParam(_This, (int)parameter);
		}

		
		/// <summary>
		/// Applies force along the piston axis through the native joint.
		/// </summary>
		public unsafe void AddForce(float force) {
			Module1.dJointAddPistonForce(_This, force);
		}
		/// <summary>
		/// Position and PositionRate describe sliding along the axis, and Angle and AngleRate
		/// describe rotation about it; all are fetched anew on each read.
		/// </summary>
		public unsafe float Position
		{
			get
			{
				return Module1.dJointGetPistonPosition(_This);
			}
		}
		public unsafe float PositionRate
		{
			get
			{
				return Module1.dJointGetPistonPositionRate(_This);
			}
		}
		public unsafe float Angle
		{
			get
			{
				return Module1.dJointGetPistonAngle(_This);
			}
		}
		public unsafe float AngleRate
		{
			get
			{
				return Module1.dJointGetPistonAngleRate(_This);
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
				// Same cached instance as earlier reads, overwritten here.
				Module1.dJointGetPistonAnchor2(_This, _Anchor2._This);
				return _Anchor2;
			}
		}


    }
}
