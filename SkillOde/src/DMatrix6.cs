/*
 * Wraps a block of 48 unmanaged floats as a matrix of 6 rows with a row stride of 8, either
 * allocated here and owned or handed in as a borrowed pointer. The indexers, SetZero and SetValue
 * read and write that memory directly, and UnmanagedPointer gives it to other calls. Dispose,
 * Dispose(true) and the finalizer all end in _DisposeUnmanaged, which frees only owned memory and
 * then clears the pointer, so a second dispose deletes nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Skill.Ode
{
	public unsafe class DMatrix6:IDisposable,DIUnmanagedPointer
	{
		internal Boolean _Free;
		internal Boolean _Disposed;
		internal float* _This;
		internal unsafe void _SetPointer(float* instance, [MarshalAs(UnmanagedType.U1)]Boolean free)
		{
			_This = instance;
			_Free = free;
			_Disposed = false;
		}

		/// <summary>
		/// Borrowed pointer: _Free is false, so disposing never deletes memory another owner holds.
		/// </summary>
		internal DMatrix6(float* instance)
		{
			this._SetPointer(instance, false);
		}

		/// <summary>
		/// Allocates a 6x8 matrix, cleared to zero; this instance owns the memory and frees it on Dispose.
		/// </summary>
		public DMatrix6()
		{
			this._SetPointer(Module1.NewFloats(48), true);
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

		void _DisposeUnmanaged()
		{
			if (_Free)
				if (_This != null)
					Module1.delete(_This);
			_This = default(float*);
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

		/// <summary>
		/// Element (i, j) sits at 8 * i + j, so [2, 3] reads float 19; nothing checks that i stays
		/// in 0..5 and j in 0..7.
		/// </summary>
		public float this[Int32 i, Int32 j]
		{
			get
			{
				float ret;
				ret = _This[8 * i + j];
				return ret;
			}
			set
			{
				_This[8 * i + j] = value;
			}
		}

		public float this[Int32 index]
		{
			get
			{
				float ret;
				ret = _This[index];
				return ret;
			}
			set
			{
				_This[index] = value;
			}
		}

		public void SetZero()
		{
			Module1.dSetZero(_This, 48);
		}

		public void SetValue(float value)
		{
			Module1.dSetValue(_This, 48, value);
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

		~DMatrix6()
		{
			this.Dispose(false);
		}
	}
}
