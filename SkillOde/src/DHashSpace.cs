/*
 * Creates an ODE hash space, either top-level or nested in a parent DSpace, and lets callers
 * change its level range. Each single-level setter reads both current levels and writes back the
 * untouched one, because the native setter takes the pair.
 */
namespace Skill.Ode
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Security;

    [DefaultMember("Item")]
    public class DHashSpace : DSpace
    {
        /// <summary>
        /// Creates a top-level space.
        /// </summary>
        public DHashSpace() : this(null)
        {
        }

        public unsafe DHashSpace(DSpace space)
        {
            // If creation or registration throws, the finally block disposes the half-built object
            // through the base class.
            bool success = false;
            try
            {
                if (space != null)
                {
                    _SetPointer(Module1.dHashSpaceCreate(space._Space()), true);
                }
                else
                {
                    _SetPointer(Module1.dHashSpaceCreate(null), true);
                }
                _Container = space;
                // Listed by its parent, whose dispose then disowns it as ODE destroys it.
                space?.AddSpace(this);
                success = true;
            }
            finally
            {
                if (!success)
                {
                    base.Dispose(true);
                }
            }
        }

        #region Properties
        #region Minlevel
        public unsafe int Minlevel
        {
            set
            {
                int min;
                int max;
                // Example: with levels (-3, 10), setting Minlevel to -1 reads max 10 and writes
                // (-1, 10); the min that was read is not used.
                Module1.dHashSpaceGetLevels(this._Space(), &min, &max);
                Module1.dHashSpaceSetLevels(this._Space(), value, max);
            }
        }
        #endregion
        #region Maxlevel
        public unsafe int Maxlevel
        {
            set
            {
                int min;
                int max;
                Module1.dHashSpaceGetLevels(this._Space(), &min, &max);
                Module1.dHashSpaceSetLevels(this._Space(), min, value);
            }
        }
        #endregion
        #endregion

        #region SetLevels
        public unsafe void SetLevels(int minlevel, int maxlevel)
        {
            // Sets both levels in one native call without reading the current ones.
            Module1.dHashSpaceSetLevels(this._Space(), minlevel, maxlevel);
        }
        #endregion
    }
}
