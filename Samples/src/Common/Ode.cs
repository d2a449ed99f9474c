using System;
using Skill.Ode;
using Skill.Ode.Joints;

namespace Samples.Common
{
    /// <summary>
    /// Owns one world and one joint group. The first instance also initializes ODE for the calling
    /// thread, and the last one disposed closes it.
    /// </summary>
    public class Ode : IDisposable
    {
        static int instances;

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
            instances++;
        }


        #region IDisposable Members

        public void Dispose()
        {
			bool live = this.World != null;
			if (this.World != null)
				this.World.Dispose();
			if (this.Group != null)
				this.Group.Dispose();
			this.World = null;
			this.Group = null;
				
            // Closes ODE for the whole library once no other instance still holds a world.
            if (live && --instances == 0 && DOde.IsInitialized)
                DOde.Close();
        }

        #endregion
    }
}
