namespace Skill.Ode.Joints
{
    public class DFixed : DJoint
    {
	
		/// <summary>
		/// Fixes the joint at the current relative pose of its bodies.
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
