/*
 * Wraps a native joint group and keeps a list of the DJoint wrappers added to it. When the group
 * is emptied or disposed, each listed joint is removed from DRegisteredObjects, loses ownership of
 * its native joint and is detached from the group, so the group is what destroys those joints. The
 * native group is destroyed only when owned and when DOde reports the library as initialized.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Skill.Ode.Joints {
    public class DJointGroup : DIUnmanagedPointer, IDisposable {
        internal bool _Free;
        internal bool _Disposed;
        internal unsafe dxJointGroup* _This;

        private List<DJoint> _Joints;

        internal unsafe void _SetPointer(dxJointGroup* instance, [MarshalAs(UnmanagedType.I1)] bool free) {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }
        public unsafe DJointGroup() {
            // The list exists only for groups created here; a wrapped group starts with no list.
            _SetPointer(Module1.dJointGroupCreate(0), true);
            _Joints = new List<DJoint>();
        }
        internal unsafe DJointGroup(dxJointGroup* instance) {
            _SetPointer(instance, false);
        }

        ~DJointGroup() {
            Dispose(false);
        }

        protected virtual void CollectManagedMemory() {
            DJoint j = null;
            if (_Joints != null) {
                foreach (var item in _Joints) {
                    j = item;
                    DRegisteredObjects.Remove(j);
                    // Clearing _Free stops the joint's own disposal from destroying a native joint
                    // that the group destroys.
                    j._Free = false;
                    j._Container = null;
                }
                _Joints.Clear();
            }
            _Joints = null;
        }

        public virtual bool Disposed {
            get {
                return _Disposed;
            }
        }
        private void _Dispose() {
            if (!_Disposed) {
                CollectManagedMemory();
            }
            _DisposeUnManagedResources();
        }

        /// <summary>
        /// Adding the same joint twice keeps a single entry.
        /// </summary>
        internal void AddJoint(DJoint j) {
            if (!_Joints.Contains(j)) {
                _Joints.Add(j);
            }
        }
        internal void RemoveJoint(DJoint j) {
            _Joints.Remove(j);
        }

        private unsafe void _DisposeUnManagedResources() {
            // Native destruction is skipped when DOde.IsInitialized is false; the fields are reset
            // either way.
            if (_Free && _This != null && DOde.IsInitialized) {
                Module1.dJointGroupDestroy(_This);
            }
            _Free = false;
            _This = null;
            _Disposed = true;
        }

        public virtual unsafe IntPtr UnmanagedPointer {
            get {
                return new IntPtr(_This);
            }
        }


        public unsafe void Empty() {
            DJoint j = null;
            foreach (var item in _Joints) {
                j = item;
                DRegisteredObjects.Remove(j);
                j._Free = false;
                j._Container = null;
            }
            // Joints are released from their wrappers before the native group destroys them, so no
            // wrapper later frees them again.
            Module1.dJointGroupEmpty(_This);
            _Joints.Clear();
        }

        public DJoint this[int index] {
            get {
                // An out-of-range index, including a negative one, yields null rather than
                // throwing.
                if (index < 0 || index >= _Joints.Count) {
                    return null;
                }
                return _Joints[index];
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.I1)]bool disposing) {
            if (disposing) {
                _Dispose();
            }
            else {
                _DisposeUnManagedResources();
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
