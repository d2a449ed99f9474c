/*
 * Owns or borrows a native array of floats laid out as consecutive x, y, z triples, one per
 * vertex, with a fixed stride of 12 bytes. Vertices are written in bulk with SetData or one at a
 * time with SetVertex. The height helpers and GetReferenceVertex address the same triples directly
 * through the pointer. The owning constructor allocates the array and Dispose or the finalizer
 * deletes it; the pointer constructor only borrows memory and never frees it.
 */
using System;
using System.Runtime.InteropServices;

namespace Skill.Ode.Geometries {
    public sealed class DVertexBuffer : DIUnmanagedPointer, IDisposable {
        internal bool _Free;
        internal bool _Disposed;
        internal unsafe float* _This;

        private int sizeInByte;
        private int vertexCount;

        internal unsafe void _SetPointer(float* instance, [MarshalAs(UnmanagedType.I1)] bool free) {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }

        /// <summary>
        /// Borrowing wrapper: VertexCount and SizeInByte stay zero because no count is known here.
        /// </summary>
        internal unsafe DVertexBuffer(float* instance) {
            _SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates vertexCount vertices, cleared to zero; this instance owns the memory and
        /// deletes it on dispose.
        /// </summary>
        public unsafe DVertexBuffer(int vertexCount) {
            _SetPointer(Module1.NewFloats(vertexCount * 3), true);
            this.vertexCount = vertexCount;
            // For example, 100 vertices allocate 300 floats and report 1200 bytes.
            sizeInByte = vertexCount * VertexStride;
        }

        ~DVertexBuffer() {
            Dispose(false);
        }

        protected void CollectManagedMemory() {
        }

        public bool Disposed {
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


        private unsafe void _DisposeUnManagedResources() {
            if (_Free && _This != null) {
                Module1.delete(_This);
            }
            _This = null;
            _Free = false;
            _Disposed = true;
        }


        public unsafe IntPtr UnmanagedPointer {
            get {
                return new IntPtr(_This);
            }
        }

        public void SetData(float[] data) {
            this.SetData(data, 0, data.Length);
        }
        /// <summary>
        /// Copies lenght floats starting at data[startIndex] to the start of the native array; the
        /// caller must keep the count within VertexCount * 3.
        /// </summary>
        public void SetData(float[] data, int startIndex, int lenght) {
            IntPtr p = UnmanagedPointer;
            Marshal.Copy(data, startIndex, p, lenght);
        }


        public unsafe void SetVertex(int vertexIndex, DVector3 vertex) {
            SetVertex(vertexIndex, *vertex._This, *(vertex._This + 1), *(vertex._This + 2));
        }
        public unsafe void SetVertex(int vertexIndex, float x, float y, float z) {
            // Vertex i starts at float i * 3, so vertex 5 occupies floats 15, 16 and 17.
            float* p = _This + (vertexIndex * 3);
            *p = x;
            *(p + 1) = y;
            *(p + 2) = z;
        }
        /// <summary>
        /// use this only if you know what you are doing!
        /// </summary>
        public unsafe void SetHeightAt(int vertexIndex, float height) {
            // Writes only the y component (offset 1) of the vertex, leaving x and z untouched.
            float* p = _This + (vertexIndex * 3);
            *(p + 1) = height;
        }
        /// <summary>
        /// use this only if you know what you are doing!
        /// </summary>
        public unsafe float GetHeightAt(int vertexIndex) {
            float* p = _This + (vertexIndex * 3);
            return *(p + 1);
        }
        /// <summary>
        /// use this only if you know what you are doing!
        /// </summary>
        public unsafe DVector3 GetReferenceVertex(int vertexIndex) {
            // The returned DVector3 is built on the vertex's own address, so it is only valid
            // while this buffer is alive.
            float* p = _This + (vertexIndex * 3);
            return new DVector3(p);
        }

        public int SizeInByte {
            get { return sizeInByte; }
        }
        public int VertexCount {
            get { return vertexCount; }
        }
        public int VertexStride {
            get { return 12; }
        }

        protected void Dispose([MarshalAs(UnmanagedType.I1)]bool disposing) {
            if (disposing) {
                _Dispose();
            } else {
                _DisposeUnManagedResources();
            }
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
