namespace Skill.Ode.Joints
{
    /// <summary>
    /// Contact joint with no state of its own; disposal is left to the base class.
    /// </summary>
    public class DContact : DJoint
    {
        /// <summary>
        /// Creates a contact joint in world, in group (null: in no group), from contact.
        /// </summary>
        public unsafe DContact(DWorld world, DJointGroup group, DContactInfo contact)
            : base(world, group)
        {
            _SetPointer(Module1.dJointCreateContact(world._This, _GroupOf(group), contact._This), true);
        }

        protected override void CollectManagedMemory()
        {
            base.CollectManagedMemory();
        }
    }
}
