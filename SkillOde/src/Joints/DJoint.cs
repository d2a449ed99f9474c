/*
 * Wraps a native joint. Derived classes set the pointer through _SetPointer, which registers
 * owning wrappers in DRegisteredObjects, so lookups such as GetConnectingJoint can map native
 * joints back to their wrappers. The constructor records the world and the joint group and lists
 * the joint in that group. Disposal takes the joint out of the group, drops its managed references
 * and, if the wrapper owns it, destroys the native joint while DOde is still initialized. Body and
 * feedback wrappers are kept in fields next to the native settings, so their getters return the
 * objects that were set. The static helpers query connections between two bodies through native
 * calls.
 */
using System;
namespace Skill.Ode.Joints
{
    public abstract class DJoint : DIRegisteredObject, System.IDisposable
    {

        internal bool _Free;
        internal bool _Disposed;
        /// <summary>
        /// Null until a derived class calls _SetPointer; the native calls below use it as it is.
        /// </summary>
        unsafe internal dxJoint* _This;
        internal DWorld _World;
        internal DJointGroup _Container;
        internal DBody _Body1;
        internal DBody _Body2;
        internal object _UserData;
        internal DJointFeedback _Feedback;
        unsafe internal void _SetPointer(dxJoint* instance, bool free)
        {
            _This = instance;
            _Free = free;
            _Disposed = false;
            // Only owning wrappers with a non-null pointer are registered, and only those can be
            // found by the static lookups below.
            if (instance != null && free)
            {
                DRegisteredObjects.Add(this);
            }
        }
        #region IDisposable Members

        /// <summary>
        /// This method is for overriding to collect additional managed memory
        /// </summary>
        protected virtual void CollectManagedMemory()
        {
            // The group is told first, while _Container still refers to it.
            _Container?.RemoveJoint(this);
            _Body1 = null;
            _Body2 = null;
            _UserData = null;
            _World = null;
            _Container = null;
            _Feedback = null;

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
            if (!_Disposed)
            {

                // Unregistered before CollectManagedMemory and the unmanaged step, while _Free
                // still shows whether the wrapper was registered.
                if (_Free) DRegisteredObjects.Remove(this);
                //release managed memory here
                CollectManagedMemory();
            }
            __DoDisposeUnManaged();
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
                // Skipped once DOde reports it is not initialized, so a late disposal only clears
                // the fields.
                Module1.dJointDestroy(_This);
            }
            _This = null;
            _Free = false;
            //mark as disposed
            _Disposed = true;
        }

        public virtual unsafe IntPtr UnmanagedPointer
        {
            get
            {
                return new IntPtr(_This);
            }
        }
        public virtual unsafe bool IsRegistered
        {
            get { return DRegisteredObjects.Get(new IntPtr(_This)) != null; }
        }
        /// <summary>
        /// Kept only in managed memory; nothing is sent to the native joint.
        /// </summary>
        public virtual string Name { get; set; }
        protected DJoint(DWorld world, DJointGroup container)
        {
            _World = world;
            _Container = container;
            // A joint created without a group is not listed anywhere.
            if (_Container != null) _Container.AddJoint(this);
        }
        unsafe internal static dxJointGroup* _GroupOf(DJointGroup group)
        {
            return group == null ? null : group._This;
        }
        public DWorld World
        {
            get
            {
                return _World;
            }
        }
        public DJointGroup Container
        {
            get
            {
                return _Container;
            }
        }

        public unsafe int NumBodies
        {
            get { return Module1.dJointGetNumBodies(_This); }

        }
        public unsafe void Attach(DBody body1, DBody body2)
        {
            _Body1 = body1;
            _Body2 = body2;
            // A null body is passed as a null native pointer. The managed fields are set first, so
            // Body1 and Body2 match what was attached.
            Module1.dJointAttach(_This, _Body1 == null ? null : _Body1._This, _Body2 == null ? null : _Body2._This);
        }
        /// <summary>
        /// Fetches body at <paramref name="index"/>. Meanwhile 0 represeents Body1 and 1 Body2
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public DBody GetBody(int index)
        {
            // Any index other than 0 or 1 gives null.
            if (index == 0) return _Body1;
            else if (index == 1) return _Body2;
            return null;
        }
        public DBody Body1
        {
            get
            {
                return _Body1;
            }
        }
        public DBody Body2
        {
            get
            {
                return _Body2;
            }
        }

        public object UserData
        {
            get { return _UserData; }
            set { _UserData = value; }
        }

        public unsafe DJointType Type
        {
            get { return (DJointType)Module1.dJointGetType(_This); }
        }


        public unsafe DJointFeedback Feedback
        {
            get { return _Feedback; }
            set
            {
                // Holding the wrapper in _Feedback keeps it reachable for as long as the joint is,
                // while the native joint holds its pointer; null clears both.
                _Feedback = value;
                Module1.dJointSetFeedback(_This, value == null ? null : value._This);
            }
        }

        public static unsafe DJoint GetConnectingJoint(DBody body1, DBody body2)
        {

            dxJoint* pJoint = Module1.dConnectingJoint(body1._This, body2._This);
            // Gives null when the native call returns null, when the joint has no registered
            // wrapper, or when the registered object is not a DJoint.
            if (pJoint != null)
            {
                DIUnmanagedPointer o = DRegisteredObjects.Get(new IntPtr(pJoint));
                return o as DJoint;
            }
            return null;
        }

        public static unsafe int GetConnectingJointListCount(DBody body1, DBody body2)
        {
            // The native call fills an array, so it gets an array sized to body1's joint count.
            dxJoint** pJoints = stackalloc dxJoint*[Module1.dBodyGetNumJoints(body1._This)];
            // For example, if body1 has 3 joints and 2 of them connect to body2, the array holds 3
            // entries and the call returns 2.
            return Module1.dConnectingJointList(body1._This, body2._This, pJoints);
        }
        public static unsafe DJoint GetConnectingJointList(DBody body1, DBody body2, int index)
        {

            dxJoint** pJoints = stackalloc dxJoint*[Module1.dBodyGetNumJoints(body1._This)];
            int num = Module1.dConnectingJointList(body1._This, body2._This, pJoints);
            // An index outside 0 to the returned count minus 1 gives null, as does a joint with no
            // registered wrapper.
            if ((pJoints != null) && ((index >= 0) && (index < num)))
            {
                DIUnmanagedPointer o = DRegisteredObjects.Get(new IntPtr(pJoints[index]));
                return o as DJoint;
            }
            return null;
        }
        /// <summary>
        /// Answers wether those two bodies are connected.
        /// </summary>
        /// <param name="body1"></param>
        /// <param name="body2"></param>
        /// <returns></returns>
        public static unsafe bool AreConnected(DBody body1, DBody body2)
        {
            // Counts as connected only when the native result is 1.
            return (Module1.dAreConnected(body1._This, body2._This) == 1);
        }

        /// <summary>
        /// Answers wether those two bodies are connected, but ignores jointTypes in excluding.
        /// </summary>
        /// <param name="body1"></param>
        /// <param name="body2"></param>
        /// <param name="joint_type"></param>
        /// <returns></returns>
        public static unsafe bool AreConnectedExcluding(DBody body1, DBody body2, DJointType joint_type)
        {
            // joint_type is passed as its int value.
            return (Module1.dAreConnectedExcluding(body1._This, body2._This, (int)joint_type) == 1);
        }

        ~DJoint()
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
                // The finalizer path only destroys the native joint; the group list and the
                // registry are left as they are.
                __DoDisposeUnManaged();
            }

        }
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        #endregion
    }
}
