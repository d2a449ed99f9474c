namespace Skill.Ode.Joints
{
    /// <summary>
    /// Ball-and-socket joint. Anchor getters reuse one cached vector and refill it on every read.
    /// </summary>
    public class DBall : DJoint
    {

		internal DVector3 _Anchor1;
		internal DVector3 _Anchor2;
		protected override void CollectManagedMemory()
		{
			_Anchor1 = null;
			_Anchor2 = null;
			base.CollectManagedMemory();
		}

		/// <summary>
		/// The returned vector is shared and is overwritten on the next read; copy it if you need
		/// to keep the value.
		/// </summary>
		public unsafe DVector3 Anchor1
		{
			get
			{
				if (_Anchor1 == null)
				{
					_Anchor1 = new DVector3();
				}
				Module1.dJointGetBallAnchor(_This, _Anchor1._This);
				return _Anchor1;
			}
			set
			{
                // Only the components are copied; the vector passed in is not kept.
                Module1.dJointSetBallAnchor(_This, value.x, value.y, value.z);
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
                Module1.dJointSetBallAnchor2(_This, value.x, value.y, value.z);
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
