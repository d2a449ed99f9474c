/*
 * Wraps an ODE ray geom, a start point, a direction and a length. The Start and Direction getters
 * fetch both vectors into two cached DVector3 objects in one dGeomRayGet call and return one of
 * them, so each read overwrites both caches, while the setters read the current ray into stack
 * memory and write it back with one half replaced. Every member returns NaN, null or 0 or does
 * nothing when IsSpace is true, and CollectManagedMemory drops both caches on dispose.
 */
using System;
using System.Reflection;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DRay : DGeometry
	{
		/// <summary>
		/// Creates a ray of the given length in space (null: in no space).
		/// </summary>
		public DRay(DSpace space, float length)
			: base(space)
		{
			_Create(Module1.dCreateRay(_SpaceOf(space), length));
		}

		internal DVector3 _Start;
		internal DVector3 _Direction;
		protected override void CollectManagedMemory()
		{
			this._Start = default(DVector3);
			this._Direction = default(DVector3);
			base.CollectManagedMemory();
		}

        /// <summary>
        /// Length is read and written directly on the native ray; nothing is cached.
        /// </summary>
        public float Length
        {
            get
            {
                float ret;
                if (this.IsSpace)
                    ret = float.NaN;
                else
                {
                    ret = Module1.dGeomRayGetLength(_Geom());
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                    Module1.dGeomRaySetLength(_Geom(), value);
            }
        }

        /// <summary>
        /// The getter needs _Direction as well, because ODE fills start and direction together.
        /// </summary>
        public DVector3 Start
        {
            get
            {
                DVector3 ret;
                if (this.IsSpace)
                    ret = default(DVector3);
                else
                {
                    if ((_Start == null))
                        _Start = new DVector3();
                    if ((_Direction == null))
                        _Direction = new DVector3();
                    Module1.dGeomRayGet(_Geom(), _Start._This, _Direction._This);
                    ret = _Start;
                }
                return ret;
            }
            // The current ray is read first, into its own memory (value may be the cache), so the
            // direction is kept unchanged while the start is replaced.
            set
            {
                if (this.IsSpace)
                {
                }
                else
                {
                    // Four floats each, because ODE writes its vectors in a padded four-element
                    // layout; the fourth is not used here.
                    float* start = stackalloc float[4], direction = stackalloc float[4];
                    Module1.dGeomRayGet(_Geom(), start, direction);
                    Module1.dGeomRaySet(_Geom(), value._This[0], value._This[1], value._This[2], direction[0], direction[1], direction[2]);
                }
            }
        }

        /// <summary>
        /// Returns the cached _Direction after refreshing both caches, so a Start held from earlier
        /// is refreshed too.
        /// </summary>
        public DVector3 Direction
        {
            get
            {
                DVector3 ret;
                if (this.IsSpace)
                {
                    ret = default(DVector3);
                    return ret;
                }
                else
                {
                    if ((_Start == null))
                        _Start = new DVector3();
                    if ((_Direction == null))
                        _Direction = new DVector3();
                    Module1.dGeomRayGet(_Geom(), _Start._This, _Direction._This);
                    ret = _Direction;
                }
                ;
                return ret;
            }
            // Mirrors the Start setter: the current start is read, then kept with the new direction.
            set
            {
                if (this.IsSpace)
                {
                }
                else
                {
                    float* start = stackalloc float[4], direction = stackalloc float[4];
                    Module1.dGeomRayGet(_Geom(), start, direction);
                    Module1.dGeomRaySet(_Geom(), start[0], start[1], start[2], value._This[0], value._This[1], value._This[2]);
                }
            }
        }

        /// <summary>
        /// Replaces start and direction in one native call, with no read first.
        /// </summary>
        public void Set(DVector3 start, DVector3 direction)
        {
            if (this.IsSpace)
            {
            }
            else
                Module1.dGeomRaySet(_Geom(), start._This[0], start._This[1], start._This[2], direction._This[0], direction._This[1], direction._This[2]);
        }

        /// <summary>
        /// The same as Set(start, direction), with loose components px, py, pz and dx, dy, dz.
        /// </summary>
        public void Set(float px, float py, float pz, float dx, float dy, float dz)
        {
            if (this.IsSpace)
            {
            }
            else
                Module1.dGeomRaySet(_Geom(), px, py, pz, dx, dy, dz);
        }

        /// <summary>
        /// Writes into the memory of the vectors passed in, which must already exist; the
        /// references themselves are not replaced.
        /// </summary>
        public void Get(ref DVector3 start, ref DVector3 direction)
        {
            if (this.IsSpace)
            {
            }
            else
                Module1.dGeomRayGet(_Geom(), start._This, direction._This);
        }

        /// <summary>
        /// Both values go to ODE as given, where nonzero means enabled.
        /// </summary>
        public void SetParams(Int32 firstContact, Int32 backfaceCull)
        {
            if (this.IsSpace)
            {
            }
            else
                Module1.dGeomRaySetParams(_Geom(), firstContact, backfaceCull);
        }

        /// <summary>
        /// ODE's closest-hit flag; 0 is returned for a space.
        /// </summary>
        public Int32 ClosestHit
        {
            get
            {
                Int32 ret;
                if (this.IsSpace)
                    ret = default(Int32);
                else
                {
                    ret = Module1.dGeomRayGetClosestHit(_Geom());
                }
                return ret;
            }
            set
            {
                if (this.IsSpace)
                {
                }
                else
                    Module1.dGeomRaySetClosestHit(_Geom(), value);
            }
        }
	}
}
