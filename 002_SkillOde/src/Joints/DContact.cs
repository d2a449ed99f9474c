namespace Skill.Ode.Joints
{
    /// <summary>
    /// Contact joint with no state of its own; disposal is left to the base class.
    /// </summary>
    public class DContact : DJoint
    {
        protected override void CollectManagedMemory()
        {
            base.CollectManagedMemory();
        }
    }
}
