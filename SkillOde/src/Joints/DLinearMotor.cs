/*
 * Wraps a native linear motor joint created in a world and an optional group. The axis count, the
 * axes and the parameters are set and read through the native joint, addressing axes by index
 * anum.
 */
namespace Skill.Ode.Joints {
    public class DLinearMotor : DJoint {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DLinearMotor(DWorld world, DJointGroup group)
            : base(world, group) {
            _SetPointer(Module1.dJointCreateLMotor(world._This, _GroupOf(group)), true);
        }



        public unsafe int NumAxes {
            get {
                return Module1.dJointGetLMotorNumAxes(_This);
            }
            set {
                Module1.dJointSetLMotorNumAxes(_This, value);
            }
        }
        /// <summary>
        /// Passes the three components of axis along with anum and rel; axis is not kept.
        /// </summary>
        public unsafe void SetAxis(int anum, int rel, DVector3 axis) {
            Module1.dJointSetLMotorAxis(_This, anum, rel, axis.X, axis.Y, axis.Z);
        }
        public unsafe void SetAxis(int anum, int rel, float x, float y, float z) {
            Module1.dJointSetLMotorAxis(_This, anum, rel, x, y, z);
        }
        public unsafe void SetParam(DJointParameters parameter, float value) {
            Module1.dJointSetLMotorParam(_This, (int)parameter, value);
        }
        public unsafe float GetParam(DJointParameters parameter) {
            return Module1.dJointGetLMotorParam(_This, (int)parameter);
        }

        /// <summary>
        /// Fills result's native storage with axis anum; result must be an existing vector.
        /// </summary>
        public unsafe void GetAxis(int anum, DVector3 result) {
            Module1.dJointGetLMotorAxis(_This, anum, result._This);
        }

    }

}
