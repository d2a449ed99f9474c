/*
 * Exposes a native angular motor joint. The constructor creates it in a world and an optional
 * group, and every member forwards to the native joint, addressing axes by their index anum. Enums
 * are passed as their integer values, and the Mode getter casts the native integer back. GetAxis
 * fills a caller-supplied vector rather than returning a new one.
 */
namespace Skill.Ode.Joints {
    public class DAngularMotor : DJoint {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DAngularMotor(DWorld world, DJointGroup group)
            : base(world, group) {
            _SetPointer(Module1.dJointCreateAMotor(world._This, _GroupOf(group)), true);
        }


        public unsafe int NumAxes {
            get {
                return Module1.dJointGetAMotorNumAxes(_This);
            }
            set {
                Module1.dJointSetAMotorNumAxes(_This, value);
            }
        }
        public unsafe void SetAxis(int anum, int rel, DVector3 asis) {
            Module1.dJointSetAMotorAxis(_This, anum, rel, asis.X, asis.Y, asis.Z);
        }
        public unsafe void SetAxis(int anum, int rel, float x, float y, float z) {
            Module1.dJointSetAMotorAxis(_This, anum, rel, x, y, z);
        }
        /// <summary>
        /// Angles are set per axis index anum. Values are stored natively, and nothing is cached
        /// here.
        /// </summary>
        public unsafe void SetAngle(int anum, float angle) {
            Module1.dJointSetAMotorAngle(_This, anum, angle);
        }
        public unsafe void SetParam(DJointParameters parameter, float value) {
            Module1.dJointSetAMotorParam(_This, (int)parameter, value);
        }

        public unsafe DAngularMotorMode Mode {
            get {
                return (DAngularMotorMode)Module1.dJointGetAMotorMode(_This);
            }
            set {
                Module1.dJointSetAMotorMode(_This, (int)value);
            }
        }

     
        /// <summary>
        /// Applies the three torques through the native joint, one per motor axis in index order.
        /// </summary>
        public unsafe void AddTorques(float torque1, float torque2, float torque3) {
            Module1.dJointAddAMotorTorques(_This, torque1, torque2, torque3);
        }


        /// <summary>
        /// Writes the axis into result's native storage; result must be non-null, as its pointer is
        /// handed to the native call.
        /// </summary>
        public unsafe void GetAxis(int anum, int rel, DVector3 result) {
            Module1.dJointGetAMotorAxis(_This, anum, result._This);
        }
        public unsafe int GetAxisRel(int anum) {
            return Module1.dJointGetAMotorAxisRel(_This, anum);
        }
        public unsafe float GetAngle(int anum) {
            return Module1.dJointGetAMotorAngle(_This,anum);
        }
        public unsafe float GetAngleRate(int anum) {
            return Module1.dJointGetAMotorAngleRate(_This, anum);
        }
        public unsafe float GetParam(DJointParameters parameter) {
            return Module1.dJointGetAMotorParam(_This, (int)parameter);
        }
    }
}
