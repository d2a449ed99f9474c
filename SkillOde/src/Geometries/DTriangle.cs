/*
 * Views three consecutive 32-bit indices in memory another object holds, such as a DIndexBuffer
 * triangle from GetReferenceTriangle. A, B and C read and write the slots at byte offsets 0, 4 and
 * 8. Its constructor sets _Free false, so disposing only clears the pointer and deletes nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Skill.Ode.Geometries
{
	public unsafe class DTriangle:IDisposable,DIUnmanagedPointer
	{
		internal Boolean _Free;
		internal Boolean _Disposed;
		internal UInt32* _This;
		internal unsafe void _SetPointer(UInt32* instance, [MarshalAs(UnmanagedType.U1)]Boolean free)
		{
			_This = instance;
			_Free = free;
			_Disposed = false;
		}

		internal DTriangle(UInt32* instance)
		{
			this._SetPointer(instance, false);
		}

		protected virtual void CollectManagedMemory()
		{
		}

		public virtual Boolean Disposed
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

		/// <summary>
		/// After disposal the accessors must not be used, since _This is then null.
		/// </summary>
		void _DisposeUnmanaged()
		{
			if (_Free)
				if (_This != null)
					Module1.delete(_This);
			_This = default(UInt32*);
			_Free = false;
			_Disposed = true;
		}

		public virtual IntPtr UnmanagedPointer
		{
			get
			{
				IntPtr ret;
				ret = new IntPtr(_This);
				return ret;
			}
		}

		public UInt32 A
		{
			get
			{
				UInt32 ret;
				ret = _This[0];
				return ret;
			}
			// Setters write through an Int32 view of the same slot the getter reads as UInt32; the
			// bits are kept, so 4294967295 reads back unchanged.
			set
			{
				*(Int32*)((Int32 *)(_This)) = (Int32)value;
			}
		}

		public UInt32 B
		{
			get
			{
				UInt32 ret;
				ret = _This[1];
				return ret;
			}
			set
			{
				*(Int32*)((byte *)((Int32 *)(_This)) + 4) = (Int32)value;
			}
		}

		public UInt32 C
		{
			get
			{
				UInt32 ret;
				ret = _This[2];
				return ret;
			}
			set
			{
				*(Int32*)((byte *)((Int32 *)(_This)) + 8) = (Int32)value;
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]Boolean disposing)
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

		~DTriangle()
		{
			this.Dispose(false);
		}
	}
}
