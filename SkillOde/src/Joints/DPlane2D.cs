/*
 * Wraps a native 2D plane joint created in a world and an optional group, exposing only parameter
 * setters for its x, y and angular constraints.
 */
namespace Skill.Ode.Joints
{
    public class DPlane2D : DJoint
    {
        /// <summary>
        /// Creates the joint in world, in group (null: in no group).
        /// </summary>
        public unsafe DPlane2D(DWorld world, DJointGroup group)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreatePlane2D(world._This, _GroupOf(group)), true);
        }

        /// <summary>
        /// Each setter passes the parameter enum as its integer value to the native call for that
        /// constraint.
        /// </summary>
        public unsafe void SetXParam(DJointParameters parameter, float value)
        {
            Module1.dJointSetPlane2DXParam(_This, (int)parameter, value);
        }
        public unsafe void SetYParam(DJointParameters parameter, float value)
        {
            Module1.dJointSetPlane2DYParam(_This, (int)parameter, value);
        }
        public unsafe void SetAngleParam(DJointParameters parameter, float value)
        {
            Module1.dJointSetPlane2DAngleParam(_This, (int)parameter, value);
        }
    }
}
