using System;
using Skill.Ode;
using Skill.Ode.Joints;

namespace Samples.Common
{
    /// <summary>
    /// Owns one world and one joint group. The first instance also initializes ODE for the calling
    /// thread.
    /// </summary>
    public class Ode : IDisposable
    {
        public DWorld World { get; private set; }
        public DJointGroup Group { get; private set; }

        public Ode()
        {
            if (!DOde.IsInitialized)
            {
                DOde.Initialize2(DOde.DInitializeOdeFlags.ManualThreadCleanup);
                DOde.AllocateDataForThread(DOde.DAllocateOdeDataFlags.MaskAll);
            }

            World = new DWorld();
            Group = new DJointGroup();
        }


        #region IDisposable Members

        public void Dispose()
        {
			if (this.World != null)
				this.World.Dispose();
			if (this.Group != null)
				this.Group.Dispose();
			this.World = null;
			this.Group = null;
				
            // Closes ODE for the whole library, even if another instance still holds a world.
            if (DOde.IsInitialized)
                DOde.Close();
        }

        #endregion
    }
}
