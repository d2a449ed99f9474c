/*
 * Base class for both native spaces and geoms. It wraps a native space pointer, tracks child
 * wrappers in a dictionary keyed by DRegisteredObjects.GetKey of each child's unmanaged pointer,
 * and forwards space operations to native functions in Module1. Each space operation checks the
 * virtual IsSpace first, so a derived class that returns false turns them into no-ops or makes
 * them return int.MinValue, null or 0. Add, Remove, Clean and CleanAndDispose keep three things in
 * step: the native space, the _Spaces dictionary and each child's _Container. Disposal unregisters
 * an owned wrapper, detaches its children and its container link, then destroys the native space
 * if the wrapper owns it and DOde still reports itself initialized.
 */
using System;
using System.Collections.Generic;

using Skill.Ode.Geometries;
namespace Skill.Ode
{
    /// <summary>
    /// base class for spaces
    /// </summary>
    public abstract class DSpace : DIRegisteredObject, System.IDisposable
    {
        /// <summary>
        /// used from derived classes
        /// </summary>
        protected DSpace()
        {

            // Children added with Add, and geoms created inside this space through _Create, are
            // listed in this dictionary.
            _Spaces = new Dictionary<long, DSpace>();
            NearCallback = null;
        }
        /// <summary>
        /// internal use --used from derived classes to change thier unmagaed pointers and free state
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="free"></param>
        unsafe internal void _SetPointer(void* instance, bool free)
        {
            _This = instance;
            _Free = free;
            _Disposed = false;
            // Only owning wrappers with a non-null pointer are registered, so lookups by pointer,
            // such as IsRegistered or DContactGeom's Geom1, find only those wrappers.
            if (instance != null && free)
            {
                //register self
                DRegisteredObjects.Add(this);
            }

        }
        internal bool _Free;
        internal bool _Disposed;
        unsafe internal void* _This;
        /// <summary>
        /// Keyed by DRegisteredObjects.GetKey of the child's pointer, so one native object is
        /// listed at most once.
        /// </summary>
        private Dictionary<long, DSpace> _Spaces;

        /// <summary>
        /// Set by Collide to the caller's data and left there until the next Collide or until
        /// disposal.
        /// </summary>
        internal object _CurrentData;

        /// <summary>
        /// internal use
        /// </summary>
        /// <param name="instance"></param>
        /// <param name="free"></param>
        unsafe internal DSpace(void* instance, bool free)
        {
            _SetPointer(instance, free);
        }
        public DNearCallback NearCallback;

        internal string _Name;
        
        internal object _UserData;

        internal DAabb _Aabb;
        /// <summary>
        /// The space this object was listed in; disposal uses it to take this object out of that
        /// space's dictionary.
        /// </summary>
        internal DSpace _Container;
        #region IDisposable Members

        /// <summary>
        /// This method is for overriding to collect additional managed memory
        /// </summary>
        protected virtual void CollectManagedMemory()
        {
            _CurrentData = null;
            _Name = null;
            _UserData = null;
            NearCallback = null;
            if (_Spaces != null)
            {
                // Each child is unregistered and marked as not owned, so disposing it later won't
                // call a native destroy on it. Its _Container is cleared so that disposal won't
                // call RemoveSpace on this space, whose dictionary is set to null just below.
                foreach (DSpace item in _Spaces.Values)
                {
                    DRegisteredObjects.Remove(item);
                    item._Free = false;
                    item._Container = null;
                }
                _Spaces.Clear();
            }
            _Spaces = null;
            _Aabb = null;

            // Removes this wrapper from its parent's dictionary before the link is dropped.
            _Container?.RemoveSpace(this);
            _Container = null;
        }
        public virtual bool Disposed
        {
            get
            {
                return _Disposed;
            }

        }
        /// <summary>
        /// collect managed stuff
        /// </summary>
        private void __DoDisposeManaged()
        {
            // Registry removal and managed cleanup happen only on the first disposal, and _Free is
            // read here before the unmanaged step resets it.
            if (!_Disposed)
            {
                //release managed memory here
                if (_Free) DRegisteredObjects.Remove(this);
                CollectManagedMemory();
            }
            __DoDisposeUnManaged();
        }
        internal void AddSpace(DSpace s)
        {
            // A second add of the same native pointer is ignored.
            var key = DRegisteredObjects.GetKey(s.UnmanagedPointer);
            if (!_Spaces.ContainsKey(key))
            {
                _Spaces.Add(key, s);
            }
        }
        internal void RemoveSpace(DSpace s)
        {
            var key= DRegisteredObjects.GetKey(s.UnmanagedPointer);
            // Removing a child that is not listed does nothing.
            _Spaces.Remove(key);
        }
        internal unsafe dxSpace* _Space()
        {
            return ((dxSpace*)_This);
        }
        public virtual unsafe  IntPtr UnmanagedPointer
        {
            get
            {
                return new IntPtr(_This);
            }
        }

        public virtual unsafe bool IsRegistered 
        {
            get 
            {
                return DRegisteredObjects.Get(new IntPtr(_This)) != null;
            }
        }
        /// <summary>
        /// collect unmanaged stuff
        /// </summary>
        private unsafe void __DoDisposeUnManaged()
        {
            //collect unmanaged memory
            if (_Free
                && _This != null
                && DOde.IsInitialized)
            {
                // Skipped once DOde reports it is not initialized, so a disposal after that point
                // only clears the fields.
                Module1.dSpaceDestroy(_Space());
            }
            _This = null;
            _Free = false;
            //mark as disposed
            _Disposed = true;
        }
        #region IDisposable Members

        public unsafe int CleanupMode
        {
            get
            {
                // int.MinValue marks a non-space; setting the mode on a non-space is ignored.
                return IsSpace ? Module1.dSpaceGetCleanup(_Space()) : int.MinValue ;
            }
            set
            {
                if(IsSpace)
                    Module1.dSpaceSetCleanup(_Space(),value);
            }
        }

        #endregion
        #endregion

        #region DSpace Members

        public virtual bool IsSpace
        {
            get
            {
                return true;
            }
        }
        public virtual string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        public object UserData
        {
            get { return _UserData; }
            set { _UserData = value; }
        }

        public unsafe int Sublevel
        {
            get { return IsSpace ? Module1.dSpaceGetSublevel(_Space()) : int.MinValue; }
            set
            {
                if (IsSpace)
                    Module1.dSpaceSetSublevel(_Space(), value);
            }
        }

        /// <summary>
        /// The native add comes first, then the wrapper is listed and linked back, so the indexer
        /// and later disposal can find it.
        /// </summary>
        public unsafe void Add(DGeometry geom)
        {
            if (IsSpace)
            {
                Module1.dSpaceAdd(_Space(), geom._Geom());
                AddSpace(geom);
                geom._Container = this;
            }
            else
                return;
        }

		public unsafe void Remove(DGeometry geom)
        {
            if (IsSpace)
            {
                // Mirrors Add: native removal first, then the wrapper is unlisted and unlinked.
                Module1.dSpaceRemove(_Space(), geom._Geom());
                RemoveSpace(geom);
                geom._Container = null;
            }
            else
                return;
        }

        public unsafe int Query(DGeometry geom)
        {
            return IsSpace? Module1.dSpaceQuery(_Space(), geom._Geom()): int.MinValue;
        }
        
        public unsafe void Clean()
        {

            if (IsSpace)
            {

                // After the native clean, each listed child is also removed from the native space
                // and unlinked. Their wrappers are not disposed and keep their ownership.
                Module1.dSpaceClean(_Space());
                // Children may be geoms or spaces created inside this one; each leaves the native space too.
                foreach (DSpace item in _Spaces.Values)
                {
                    Module1.dSpaceRemove(_Space(), (dxGeom*)item._This);
                    item._Container = null;
                }
                _Spaces.Clear();
            }
            else
                return;
        }
        public unsafe void CleanAndDispose()
        {
            DSpace geometry = null;
            if (IsSpace)
            {
                Module1.dSpaceClean(_Space());
                foreach (DSpace item in _Spaces.Values)
                {
                    geometry = item;
                    // Clearing _Container before Dispose keeps the child's CollectManagedMemory
                    // from calling RemoveSpace on this space. That call would change _Spaces
                    // during the foreach and throw InvalidOperationException.
                    geometry._Container = null;
                    geometry.Dispose();
                }
                _Spaces.Clear();
            }
            else
                return;
        }
        public unsafe int NumGeoms 
        {
            get { 
            
                return IsSpace? Module1.dSpaceGetNumGeoms(_Space()):
                    0;
            }

        }
		public unsafe DGeometry this[int i]
        {
            get
            {
                DGeometry geom = null;
                if (IsSpace)
                {
                    // The native geom at i is mapped back through _Spaces. A geom that was never
                    // listed here, or a listed child that is a space and not a DGeometry, gives
                    // null.
                    var g = Module1.dSpaceGetGeom(_Space(), i);
                    if (g != null)
                    {
                        var key = DRegisteredObjects.GetKey(new IntPtr(g));
                        DSpace space = geom;
                        _Spaces.TryGetValue(key, out space);
                        geom = space as DGeometry;
                    }
                    return geom;
                }
                return null;
            }
        }

        public virtual unsafe int ClassID 
        {
            get
            {
                return
                 IsSpace ? Module1.dSpaceGetClass(_Space()) : int.MinValue;
            }
        }

        /// <summary>
        /// The body of a geom; a space has none, and setting it on a space does nothing.
        /// </summary>
        public virtual DBody Body
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Calls NearCallback with data for each pair of geoms in this space that may touch.
        /// </summary>
        public unsafe void Collide(object data)
        {
            _CurrentData = data;
            // _This is passed as the native callback data, together with the address of
            // Module1.Space_NearCallback as the callback.
            Module1.dSpaceCollide(_Space(), _This, &Module1.Space_NearCallback);
        }

        public virtual unsafe DAabb Aabb 
        {
            get
            {
                if (!IsSpace) return null;
                // The same DAabb is reused and overwritten on every read, so a box read earlier
                // changes too.
                if (_Aabb == null)
                    _Aabb = new DAabb();
                Module1.dGeomGetAABB((dxGeom*)_This, _Aabb._This);
                return _Aabb;
            }

        }
        
        public DSpace Container
        {
            get
            {
                return _Container;
            }
        }

        ~DSpace()
        {
            Dispose(false);
        }

        /// <summary>
        /// If <paramref name="disposing"/> is true, this method was fired explicity (Dispose() method). Otherwise it was called
        /// by the finalizer
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                __DoDisposeManaged();
            }
            else
            {
                // The finalizer path only releases native memory; managed references and registry
                // entries are left as they are.
                __DoDisposeUnManaged();
            }

        }
        public void Dispose()
        {
            Dispose(true);
            // Finalization is suppressed because disposal has already run.
            System.GC.SuppressFinalize(this);

        }

        #endregion
    }
}
