/*
 * Wraps a native fixed joint created in a world and an optional group, with SetFixed and parameter
 * access forwarded to it.
 */
namespace Skill.Ode.Joints
{
    public class DFixed : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DFixed(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreateFixed(world._This, _GroupOf(group)), true);
        }

	
		/// <summary>
		/// Forwards to the native call that records the current relative position of the attached
		/// bodies as the one to hold.
		/// </summary>
		public unsafe void SetFixed() {
			Module1.dJointSetFixed(_This);
		}
		public unsafe void SetParam(DJointParameters parameter, float value) {
			Module1.dJointSetFixedParam(_This, (int)parameter, value);
		}
		public unsafe float GetParam(DJointParameters  parameter) {
			return Module1.dJointGetFixedParam(_This, (int)parameter);
		}
    }
}
