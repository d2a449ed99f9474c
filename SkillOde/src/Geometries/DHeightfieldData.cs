/*
 * Holds the ODE heightfield data object that a DHeightfield samples, built either from a height
 * array copied into owned native memory or from a managed callback that ODE calls per sample. Both
 * public constructors run _Build first, which creates the native object and records the sizes and
 * settings the read-only properties return. Callback-built data is registered so that ODE's calls
 * can map its pointer back to this object, and managed dispose removes it before the native object
 * is destroyed. Disposing frees the native object, and the copied heights, only when this instance
 * owns them.
 */
using System;
using System.Runtime.InteropServices;

namespace Skill.Ode.Geometries
{
	public unsafe class DHeightfieldData:IDisposable,DIRegisteredObject
	{
		internal Boolean _Free;
		internal Boolean _Disposed;
		internal dxHeightfieldData* _This;
		internal float* _HeightData;
		internal DHeightfieldGetHeight _Callback;
		internal Object _UserData;
		private Int32 _Length;
		private float _Width;
		private float _Depth;
		private Int32 _WidthSamples;
		private Int32 _DepthSamples;
		private float _Scale;
		private float _Offset;
		private float _Thickness;
		private Boolean _Wrap;
		private float _MinHeight;
		private float _MaxHeight;

		internal unsafe void _SetPointer(dxHeightfieldData* instance, [MarshalAs(UnmanagedType.U1)]Boolean free)
		{
			_This = instance;
			_Free = free;
			_Disposed = false;
		}

		/// <summary>
		/// Borrowed pointer: not owned, so disposing destroys nothing; no sizes are recorded and
		/// _HeightData stays null.
		/// </summary>
		internal DHeightfieldData(dxHeightfieldData* instance)
		{
			this._SetPointer(instance, false);
		}

		/// <summary>
		/// Heights (widthSamples by depthSamples, x varying fastest) are copied to a native array
		/// this object owns and ODE reads in place, so writes through the indexer reach ODE.
		/// </summary>
		public DHeightfieldData(float[] heights, float width, float depth, Int32 widthSamples, Int32 depthSamples, float scale, float offset, float thickness, Boolean wrap)
		{
			// _Build must come first: it sets _Length, for example 4 * 3 = 12 samples, which sizes
			// both the allocation and the copy; Marshal.Copy throws if heights holds fewer than
			// that.
			_Build(width, depth, widthSamples, depthSamples, scale, offset, thickness, wrap);
			_HeightData = Module1.NewFloats(_Length);
			Marshal.Copy(heights, 0, new IntPtr(_HeightData), _Length);
			// The 0 tells ODE not to copy the heights, so it keeps reading _HeightData, which has
			// to live until the native data is destroyed.
			Module1.dGeomHeightfieldDataBuildSingle(_This, _HeightData, 0, width, depth, widthSamples, depthSamples, scale, offset, thickness, wrap ? 1 : 0);
		}

		/// <summary>
		/// Each height is asked from callback, with userData and the sample's x and z indices; the
		/// data is registered so that ODE's calls find it.
		/// </summary>
		public DHeightfieldData(DHeightfieldGetHeight callback, Object userData, float width, float depth, Int32 widthSamples, Int32 depthSamples, float scale, float offset, float thickness, Boolean wrap)
		{
			_Build(width, depth, widthSamples, depthSamples, scale, offset, thickness, wrap);
			_Callback = callback;
			_UserData = userData;
			DRegisteredObjects.Add(this);
			// _This goes in as the user data ODE hands back to the static callback; registration
			// has already made this object findable by that pointer.
			Module1.dGeomHeightfieldDataBuildCallback(_This, _This, &Module1.HeightfieldGetHeight_Callback, width, depth, widthSamples, depthSamples, scale, offset, thickness, wrap ? 1 : 0);
		}

		/// <summary>
		/// Creates and owns the native data object; _Length is widthSamples * depthSamples.
		/// </summary>
		void _Build(float width, float depth, Int32 widthSamples, Int32 depthSamples, float scale, float offset, float thickness, Boolean wrap)
		{
			_SetPointer(Module1.dGeomHeightfieldDataCreate(), true);
			_Length = widthSamples * depthSamples;
			_Width = width;
			_Depth = depth;
			_WidthSamples = widthSamples;
			_DepthSamples = depthSamples;
			_Scale = scale;
			_Offset = offset;
			_Thickness = thickness;
			_Wrap = wrap;
		}

		/// <summary>
		/// True while DRegisteredObjects finds an entry for this object's native pointer, as it
		/// does for callback-built data until managed dispose.
		/// </summary>
		public Boolean IsRegistered
		{
			get
			{
				return DRegisteredObjects.Get(UnmanagedPointer) != null;
			}
		}

		public String Name { get; set; }

		protected virtual void CollectManagedMemory()
		{
			this._Callback = default(DHeightfieldGetHeight);
			this._UserData = default(Object);
			// Callback-built data leaves the registry that ODE's height calls read.
			DRegisteredObjects.Remove(this);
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
		/// The copied heights are freed only together with an owned native object, and the native
		/// object is destroyed first since ODE reads the heights through it.
		/// </summary>
		void _DisposeUnmanaged()
		{
			if (_Free && _This != null)
			{
				Module1.dGeomHeightfieldDataDestroy(_This);
				if (_HeightData != null)
					Module1.delete(_HeightData);
			}
			_This = default(dxHeightfieldData*);
			_Free = false;
			_Disposed = true;
		}

		/// <summary>
		/// Row z is multiplied by _WidthSamples, as ODE reads: with 4 width samples, [2, 1] reads
		/// offset 2 + 1 * 4 = 6. Without a height array it asks the callback, and with neither it
		/// returns MinHeight.
		/// </summary>
		public float this[Int32 x, Int32 z]
		{
			get
			{
				float ret;
				if (_HeightData != null)
					ret = _HeightData[z * _WidthSamples + x];
				else if (_Callback != null)
					ret = _Callback(_UserData, x, z);
				else
					ret = _MinHeight;
				return ret;
			}
			set
			{
				if ((_HeightData != null))
					_HeightData[z * _WidthSamples + x] = value;
			}
		}

		/// <summary>
		/// Raw access by flat index z * WidthSamples + x; valid only for array-built data, since
		/// _HeightData is null otherwise, and nothing checks the range.
		/// </summary>
		public float this[Int32 index]
		{
			get
			{
				float ret;
				ret = _HeightData[index];
				return ret;
			}
			set
			{
				_HeightData[index] = value;
			}
		}

		public Int32 Length
		{
			get
			{
				Int32 ret;
				ret = _Length;
				return ret;
			}
		}

		public float Width
		{
			get
			{
				float ret;
				ret = _Width;
				return ret;
			}
		}

		public float Depth
		{
			get
			{
				float ret;
				ret = _Depth;
				return ret;
			}
		}

		public Int32 WidthSamples
		{
			get
			{
				Int32 ret;
				ret = _WidthSamples;
				return ret;
			}
		}

		public Int32 DepthSamples
		{
			get
			{
				Int32 ret;
				ret = _DepthSamples;
				return ret;
			}
		}

		public float Scale
		{
			get
			{
				float ret;
				ret = _Scale;
				return ret;
			}
		}

		public float Offset
		{
			get
			{
				float ret;
				ret = _Offset;
				return ret;
			}
		}

		public float Thickness
		{
			get
			{
				float ret;
				ret = _Thickness;
				return ret;
			}
		}

		public Boolean Wrap
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				Boolean ret;
				ret = _Wrap;
				return ret;
			}
		}

		public float MinHeight
		{
			get
			{
				float ret;
				ret = _MinHeight;
				return ret;
			}
		}

		public float MaxHeight
		{
			get
			{
				float ret;
				ret = _MaxHeight;
				return ret;
			}
		}

		/// <summary>
		/// The bounds go to ODE and are also kept, because the [x, z] indexer returns MinHeight
		/// when there is neither an array nor a callback; before any call both are 0.
		/// </summary>
		public void SetBounds(float minHeight, float maxHeight)
		{
			this._MinHeight = minHeight;
			this._MaxHeight = maxHeight;
			Module1.dGeomHeightfieldDataSetBounds(_This, minHeight, maxHeight);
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

		~DHeightfieldData()
		{
			this.Dispose(false);
		}
	}
}
