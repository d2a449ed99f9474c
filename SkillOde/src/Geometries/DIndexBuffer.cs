/*
 * Owns or borrows a block of unmanaged 32-bit indices laid out as consecutive triangles of three,
 * 12 bytes each, for triangle mesh data. SetData bulk-copies from a managed array, SetTriangle
 * writes one triangle, and GetReferenceTriangle returns a DTriangle that aliases the buffer's
 * memory. Dispose frees the block only when this instance allocated it.
 */
using System;
using System.Runtime.InteropServices;

namespace Skill.Ode.Geometries
{
	public sealed unsafe class DIndexBuffer:IDisposable,DIUnmanagedPointer
	{
		internal Boolean _Free;
		internal Boolean _Disposed;
		internal UInt32* _This;
		private Int32 sizeInByte;
		private Int32 triangleCount;
		internal unsafe void _SetPointer(UInt32* instance, [MarshalAs(UnmanagedType.U1)]Boolean free)
		{
			_This = instance;
			_Free = free;
			_Disposed = false;
		}

		/// <summary>
		/// Borrowed memory: TriangleCount and the byte size stay 0, since the count is not known
		/// here.
		/// </summary>
		internal DIndexBuffer(UInt32* instance)
		{
			this._SetPointer(instance, false);
		}

		/// <summary>
		/// Allocates triangleCount triangles; this instance owns the memory and deletes it on
		/// dispose.
		/// </summary>
		public DIndexBuffer(Int32 triangleCount)
		{
			// Bytes are triangleCount * 12, so 10 triangles take 120 bytes and give IndexCount 30;
			// TriangleStride is a constant, so its value does not depend on triangleCount being
			// set yet.
			this._SetPointer((UInt32*)Module1.@new((nuint)(triangleCount * TriangleStride)), true);
			this.triangleCount = triangleCount;
			this.sizeInByte = triangleCount * TriangleStride;
		}

		protected void CollectManagedMemory()
		{
		}

		public Boolean Disposed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				Boolean ret;
				ret = _Disposed;
				return ret;
			}
		}

		void _DisposeManaged()
		{
			if ((!_Disposed))
				CollectManagedMemory();
			_DisposeUnmanaged();
		}

		void _DisposeUnmanaged()
		{
			if (_Free)
				if (_This != null)
					Module1.delete(_This);
			_This = default(UInt32*);
			_Free = false;
			_Disposed = true;
		}

		public IntPtr UnmanagedPointer
		{
			get
			{
				IntPtr ret;
				ret = new IntPtr(_This);
				return ret;
			}
		}

		public void SetData(UInt32[] data)
		{
			SetData(data, 0, data.Length);
		}

		/// <summary>
		/// Copies lenght values from data[startIndex] to the start of the buffer; the uint array is
		/// reread as int, which keeps every bit, and the destination size is not checked, so lenght
		/// must not exceed IndexCount.
		/// </summary>
		public void SetData(UInt32[] data, Int32 startIndex, Int32 lenght)
		{
			IntPtr d;
			d = UnmanagedPointer;
			System.Runtime.InteropServices.Marshal.Copy(((Int32[])((Object)data)), startIndex, d, lenght);
		}

		public unsafe void SetTriangle(Int32 triangleIndex, DTriangle t)
		{
			UInt32* a;
			// Triangle n starts at byte n * 12, so triangle 2 fills indices 6, 7 and 8.
			a = ((UInt32 *)((byte *)_This + (triangleIndex * 3) * 4));
			*(Int32*)a = *(Int32*)t._This;
			*(Int32*)((byte *)a + 4) = *(Int32*)((Int32 *)t._This + 1);
			*(Int32*)((byte *)a + 8) = *(Int32*)((Int32 *)t._This + 2);
			;
		}

		public unsafe void SetTriangle(Int32 triangleIndex, UInt32 a, UInt32 b, UInt32 c)
		{
			UInt32* t;
			t = ((UInt32 *)((byte *)_This + (triangleIndex * 3) * 4));
			*(Int32*)t = (Int32)a;
			*(Int32*)((byte *)t + 4) = (Int32)b;
			*(Int32*)((byte *)t + 8) = (Int32)c;
			;
		}

		/// <summary>
		/// The returned triangle does not own memory and reads and writes this buffer in place, so
		/// it must not be used after this buffer is disposed.
		/// </summary>
		public unsafe DTriangle GetReferenceTriangle(Int32 triangleIndex)
		{
			DTriangle ret;
			UInt32* t;
			t = ((UInt32 *)((byte *)_This + (triangleIndex * 3) * 4));
			ret = new DTriangle(t);
			return ret;
		}

		public Int32 IndexCount
		{
			get
			{
				Int32 ret;
				ret = triangleCount * 3;
				return ret;
			}
		}

		public Int32 TriangleStride
		{
			get
			{
				Int32 ret;
				ret = 12;
				return ret;
			}
		}

		public Int32 TriangleCount
		{
			get
			{
				Int32 ret;
				ret = triangleCount;
				return ret;
			}
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)]Boolean disposing)
		{
            if (disposing)
                _DisposeManaged();
            else
                _DisposeUnmanaged();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		~DIndexBuffer()
		{
			this.Dispose(false);
		}
	}
}
