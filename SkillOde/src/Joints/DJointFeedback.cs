/*
 * Provides a block of 16 floats laid out as four 4-float slots: force 1 at offset 0, torque 1 at
 * 4, force 2 at 8 and torque 2 at 12, each holding x, y, z in its first three floats. The
 * properties expose each slot as a DVector3 view aimed at that offset and copy three floats in
 * when set. The public constructor allocates and owns the block, the pointer constructor only
 * wraps one, and disposal deletes the block only when owned.
 */
using System;
using System.Runtime.InteropServices;

namespace Skill.Ode.Joints
{
	public class DJointFeedback : DIUnmanagedPointer, IDisposable
	{

		internal bool _Free;
		internal bool _Disposed;
		internal unsafe dJointFeedback* _This;
		
		internal DVector3 _Force1;
		internal DVector3 _Torque1;
		internal DVector3 _Force2;
		internal DVector3 _Torque2;
	
		internal unsafe void _SetPointer(dJointFeedback* instance, [MarshalAs(UnmanagedType.I1)] bool free)
		{
			_This = instance;
			_Free = free;
			_Disposed = false;
		}
		internal unsafe DJointFeedback(dJointFeedback* instance)
		{
			_SetPointer(instance, false);
		}
		/// <summary>
		/// Allocates a zeroed block that this instance owns and deletes on Dispose.
		/// </summary>
		public unsafe DJointFeedback()
		{
			// 16 floats give four slots of four, so each vector gets one unused fourth float.
			_SetPointer((dJointFeedback*)Module1.NewFloats(16), true);
		}

		~DJointFeedback()
		{
			Dispose(false);
		}

		protected virtual void CollectManagedMemory()
		{
			_Force1 = null;
			_Force2 = null;
			_Torque1 = null;
			_Torque2 = null;
		}

		public virtual bool Disposed
		{
			get
			{
				return _Disposed;
			}
		}
		private void _Dispose()
		{
			if (!_Disposed)
			{
				CollectManagedMemory();
			}
			_DisposeUnManagedResources();
		}
	
		/// <summary>
		/// Only an owned block is deleted; a wrapped block is left to whoever supplied it.
		/// </summary>
		private unsafe void _DisposeUnManagedResources()
		{
			if (_Free && _This != null)
			{
				Module1.delete(_This);
			}
			_This = null;
			_Free = false;
			_Disposed = true;
		}

		public virtual unsafe IntPtr UnmanagedPointer
		{
			get
			{
				return new IntPtr(_This);
			}
		}
		public unsafe DVector3 Force1
		{
			get
			{
				if (_Force1 == null)
				{
					// The view is built on the slot address. On later reads it is re-aimed with
					// free set to false, so it never owns the block.
					_Force1 = new DVector3((float*)_This);
				}
				else
				{
					_Force1._SetPointer((float*)_This, false);
				}
				return _Force1;
			}
			set
			{
				// A null value is ignored; otherwise x, y, z are copied into floats 0 to 2.
				if (value != null)
				{
					*(float*)_This = *value._This;
					*((float*)_This + 1) = *(value._This +1);
					*((float*)_This + 2) = *(value._This +2);
				}
			}
		}
		public unsafe DVector3 Torque1
		{
			get
			{
				if (_Torque1 == null)
				{
					// Torque1 sits at float offset 4, that is 16 bytes into the block.
					_Torque1 = new DVector3((float*)_This + 4);
				}
				else
				{
					_Torque1._SetPointer((float*)_This + 4, false);
				}
                return _Torque1;
			}
			set
			{
                if (value != null) {
                    *((float*)_This + 4) = *value._This;
                    *((float*)_This + 5) = *(value._This + 1);
                    *((float*)_This + 6) = *(value._This + 2);
                }
			}
		}

		public unsafe DVector3 Force2
		{
			get
			{
				if (_Force2 == null)
				{
					_Force2 = new DVector3((float*)_This + 8);
				}
				else
				{
					_Force2._SetPointer((float*)_This + 8, false);
				}
                return _Force2;
			}
			set
			{
                if (value != null)
                {
                    *((float*)_This + 8) = *value._This;
                    *((float*)_This + 9) = *(value._This + 1);
                    *((float*)_This + 10) = *(value._This + 2);
                }
			}
		}
		public unsafe DVector3 Torque2
		{
			get
			{
				if (_Torque2 == null)
				{
					// Offset 12 is the last slot, covering floats 12 to 14 of the 16.
					_Torque2 = new DVector3((float*)_This + 12);
				}
				else
				{
					_Torque2._SetPointer((float*)_This + 12, false);
				}
                return _Torque2;		
            }
			set
			{
                if (value != null)
                {
                    *((float*)_This + 12) = *value._This;
                    *((float*)_This + 13) = *(value._This + 1);
                    *((float*)_This + 14) = *(value._This + 2);
                }			
            }
		}
	
		protected virtual void Dispose([MarshalAs(UnmanagedType.I1)]bool disposing)
		{
			if (disposing)
			{
				_Dispose();
			}
			else
			{
				_DisposeUnManagedResources();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}


	}
}
