/*
 * Wraps an ODE heightfield geom and keeps a managed reference to the DHeightfieldData whose native
 * pointer the geom uses, so that data object stays reachable while attached.
 */
using System.Reflection;
using Skill.Ode;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DHeightfield : DGeometry
	{
		/// <summary>
		/// Creates a heightfield over data in space (null: in no space); placeable allows it to be
		/// moved and rotated like other geoms.
		/// </summary>
		public DHeightfield(DSpace space, DHeightfieldData data, bool placeable)
			: base(space)
		{
			// Stored before the native geom is created, so the reference is held from the moment
			// ODE gets data._This.
			_Data = data;
			_Create(Module1.dCreateHeightfield(_SpaceOf(space), data._This, placeable ? 1 : 0));
		}

		internal DHeightfieldData _Data;
		protected override void CollectManagedMemory()
		{
			this._Data = default(DHeightfieldData);
			base.CollectManagedMemory();
		}

        /// <summary>
        /// The getter returns the stored reference without asking ODE; the setter replaces it and
        /// rebinds the native geom, passing a null pointer when value is null.
        /// </summary>
        public DHeightfieldData Data
        {
            get
            {
                DHeightfieldData ret;
                if (this.IsSpace)
                    ret = default(DHeightfieldData);
                else
                {
                    ret = _Data;
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                {
                    this._Data = value;
                    if ((_Data != null))
                        Module1.dGeomHeightfieldSetHeightfieldData(_Geom(), _Data._This);
                    else
                        Module1.dGeomHeightfieldSetHeightfieldData(_Geom(), null);
                }
            }
        }
	}
}
