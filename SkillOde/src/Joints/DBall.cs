/*
 * Wraps a native ball joint, creating it in a world and an optional group and forwarding anchors
 * and parameters to it.
 */
namespace Skill.Ode.Joints
{
    public class DBall : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DBall(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreateBall(world._This, _GroupOf(group)), true);
        }

        /// <summary>
        /// Creates a ball joint in world, in no joint group.
        /// </summary>
        public DBall(DWorld world)
            : this(world, null)
        {
        }


		/// <summary>
		/// Cached result objects reused by the anchor getters; they are cleared in
		/// CollectManagedMemory before the base class releases the joint.
		/// </summary>
		internal DVector3 _Anchor1;
		internal DVector3 _Anchor2;
		protected override void CollectManagedMemory()
		{
			_Anchor1 = null;
			_Anchor2 = null;
			base.CollectManagedMemory();
		}

		public unsafe DVector3 Anchor1
		{
			get
			{
				// Created once and then refilled from the native joint on every read, so a caller
				// holding an earlier result sees it overwritten by later reads.
				if (_Anchor1 == null)
				{
					_Anchor1 = new DVector3();
				}
				Module1.dJointGetBallAnchor(_This, _Anchor1._This);
				return _Anchor1;
			}
			set
			{
                // Only the three components are copied; later changes to value do not affect the
                // joint.
                Module1.dJointSetBallAnchor(_This, value.X, value.Y, value.Z);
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
				Module1.dJointGetBallAnchor2(_This, _Anchor2._This);
				return _Anchor2;
			}
			set
			{
                Module1.dJointSetBallAnchor2(_This, value.X, value.Y, value.Z);
			}
		}

		public unsafe void SetParam(DJointParameters parameter, float value)
		{
			Module1.dJointSetBallParam(_This, (int)parameter, value);
		}
		public unsafe float GetParam(DJointParameters parameter)
		{
			return Module1.dJointGetBallParam(_This, (int)parameter);
		}
    }
}
