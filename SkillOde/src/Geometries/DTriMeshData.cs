/*
 * Wraps a native triangle-mesh data object. A public constructor creates it and immediately builds
 * it from a vertex buffer, an index buffer and optionally a normal buffer, passing their raw
 * pointers, strides and counts. The buffers stay referenced by fields after the build, and
 * Preprocess and Update then forward to the native object. Disposal follows the usual pattern:
 * Dispose(true) drops the managed references and frees the native object, while the finalizer only
 * frees the native object, and only when this instance created it.
 */
using System;
using System.Runtime.InteropServices;

namespace Skill.Ode.Geometries {
    public class DTriMeshData : DIUnmanagedPointer, IDisposable {

        internal bool _Free;
        internal bool _Disposed;
        internal unsafe dxTriMeshData* _This;

        internal DVertexBuffer _Vertices;
        internal DVertexBuffer _Normals;
        internal DIndexBuffer _Indices;

        internal unsafe void _SetPointer(dxTriMeshData* instance, [MarshalAs(UnmanagedType.I1)] bool free) {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }
        public unsafe DTriMeshData(DVertexBuffer vertices, DIndexBuffer indices, DVertexBuffer normals) {
            _SetPointer(Module1.dGeomTriMeshDataCreate(), true);
            // Holding the buffers keeps them reachable, so their finalizers cannot delete memory
            // the native build was given pointers to.
            _Vertices = vertices;
            _Indices = indices;
            _Normals = normals;
            // Uses the build variant that also takes normals. The vertex stride (12 bytes) and
            // count come from the DVertexBuffer, and the normals are passed as a raw pointer.
            Module1.dGeomTriMeshDataBuildSingle1(_This, vertices.UnmanagedPointer.ToPointer(), vertices.VertexStride, vertices.VertexCount, indices._This, indices.IndexCount, indices.TriangleStride, normals.UnmanagedPointer.ToPointer());
        }
        public unsafe DTriMeshData(DVertexBuffer vertices, DIndexBuffer indices) {
            _SetPointer(Module1.dGeomTriMeshDataCreate(), true);
            _Vertices = vertices;
            _Indices = indices;
            Module1.dGeomTriMeshDataBuildSingle(_This, vertices._This, vertices.VertexStride, vertices.VertexCount, indices._This, indices.IndexCount, indices.TriangleStride);
        }
        /// <summary>
        /// Wraps an existing native object without owning it, so disposal leaves it alive; the
        /// buffer properties stay null.
        /// </summary>
        internal unsafe DTriMeshData(dxTriMeshData* instance) {
            _SetPointer(instance, false);
        }

        ~DTriMeshData() {
            Dispose(false);
        }

        protected virtual void CollectManagedMemory() {
            _Indices = null;
            _Normals = null;
            _Vertices = null;
        }

        public virtual bool Disposed {
            get {
                return _Disposed;
            }
        }
        /// <summary>
        /// Managed references are cleared only on the first dispose. The native release runs every
        /// time but does nothing once _This is null.
        /// </summary>
        private void _Dispose() {
            if (!_Disposed) {
                CollectManagedMemory();
            }
            _DisposeUnManagedResources();
        }

        public virtual unsafe IntPtr UnmanagedPointer {
            get {
                return new IntPtr(_This);
            }
        }

        private unsafe void _DisposeUnManagedResources() {
            if (_Free && _This != null) {
                Module1.dGeomTriMeshDataDestroy(_This);
            }
            _This = null;
            _Free = false;
            _Disposed = true;
        }

        public DVertexBuffer Vertices {
            get { return _Vertices; }
        }
        public DVertexBuffer Normals {
            get { return _Normals; }
        }
        public DIndexBuffer Indices {
            get { return _Indices; }
        }

        public unsafe void Preprocess() {
            Module1.dGeomTriMeshDataPreprocess(_This);
        }
        public unsafe void Update() {
            Module1.dGeomTriMeshDataUpdate(_This);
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
