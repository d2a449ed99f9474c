/*
 * Wraps a native ODE world and keeps a map of the bodies created in it, keyed by
 * DRegisteredObjects.GetKey of each body's pointer. DBody's public constructor adds itself through
 * AddBody, and its disposal removes itself through RemoveBody. Disposing the world first detaches
 * every mapped body, unregistering it and clearing its ownership so that the body's own later
 * Dispose skips dBodyDestroy. It then destroys the native world. The remaining members forward
 * simulation settings and step calls to ODE.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using static Module1;
#pragma warning disable 162
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 649
#pragma warning disable 693
#pragma warning disable 1591
namespace Skill.Ode
{
	public  unsafe partial class DWorld : DIUnmanagedPointer, IDisposable
	{
		
		#region  Members ( 5 ) 

		internal bool _Free;
		internal bool _Disposed;
		internal dxWorld *_This;
		/// <summary>
		/// Only the public constructor creates this map; a world wrapped from an existing pointer
		/// leaves it null.
		/// </summary>
		Dictionary<long , DBody> _Bodies ; 
		internal DVector3 _Gravity ;

		#endregion 
		
		
		
		#region  Constructors ( 3 ) and destructor
		
		internal void _SetPointer( dxWorld * instance, [MarshalAs(UnmanagedType.U1)]bool free )
		{
			_This = instance ;
			_Free = free;
			_Disposed = false;
		} 
		
		[CLSCompliant( false )]
		public DWorld ( )
		{
			_SetPointer( dWorldCreate( ) , true);
			_Bodies = new Dictionary<long, DBody>();
		}
		
		[CLSCompliant( false )]
		internal DWorld ( dxWorld * instance )
		{
			// Borrowed world: _Free is false, so Disposing never calls dWorldDestroy on it.
			_SetPointer( instance , false);
		}
		

		#endregion 
		

		#region  Methods ( 45 ) 
		
		/// <summary>
		/// Detaches every tracked body before the native world goes away, then empties and drops
		/// the map.
		/// </summary>
		protected virtual void CollectManagedMemory ()
		{
			_Gravity = null ;
			if(_Bodies != null)
			{
				foreach (DBody b in _Bodies.Values)
				{
					DRegisteredObjects.Remove(b);
					// Clearing _Free makes the body's Disposing skip dBodyDestroy. Nulling _World
					// stops the body from calling RemoveBody on this world.
					b._Free = false;
					b._World = null;
				}// foreach
				_Bodies.Clear();
			}// if
			_Bodies = null;
		} 

		public virtual bool Disposed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _Disposed;
			}
		} 

		void DisposeManaged ()
		{
			if( ! _Disposed )
			{
				CollectManagedMemory( );
			}
			Disposing( );
		}

		void Disposing()
		{
			// Destroys the native world only when this wrapper owns it, the pointer is set and ODE
			// hasn't been closed.
			if( _Free && _This != null && DOde.IsInitialized )
			{
				dWorldDestroy( _This );
			}
			_Free = false;
			_This = null ;
			_Disposed = true;
		}

		internal void AddBody(DBody b)
		{
			// The key comes from the body's pointer, so the body must already hold its native
			// pointer when this is called.
			long k = DRegisteredObjects.GetKey(b.UnmanagedPointer);
			if (!_Bodies.ContainsKey(k))
			{
				_Bodies.Add(k, b);
			}
		}

		internal void RemoveBody(DBody b)
		{
			long k = DRegisteredObjects.GetKey(b.UnmanagedPointer);
			// Removing a key that isn't present does nothing.
			_Bodies.Remove(k);
		}

		public virtual IntPtr UnmanagedPointer
		{
			get
			{
				return new IntPtr( _This );
			}
		} 

		public DVector3 Gravity
		{
			get
			{
				if( _Gravity == null )
				{ 
					_Gravity = new DVector3( ); 
				}
				dWorldGetGravity( _This, _Gravity._This );
				
				return _Gravity;
			}
			set
			{
				// Reads x, y and z as three consecutive floats at the vector's pointer.
				dWorldSetGravity( _This, *value._This,  *( ( float * ) value._This + 1),  *( ( float * ) value._This + 2));
			}
		} 

		public float ERP
		{
			get
			{
				float ret = dWorldGetERP( _This );
				
				return ret;
			}
			set
			{
				dWorldSetERP( _This, value );
			}
		} 

		public float CFM
		{
			get
			{
				float ret = dWorldGetCFM( _This );
				
				return ret;
			}
			set
			{
				dWorldSetCFM( _This, value );
			}
		} 

		public void Step( float stepsize )
		{
			dWorldStep( _This, stepsize );
		} 

		public void ImpulseToForce( float stepsize, float ix, float iy, float iz, DVector3 Force )
		{
			// The computed force is written into the supplied Force vector, which must already
			// exist.
			dWorldImpulseToForce( _This, stepsize, ix, iy, iz, Force._This );
		} 

		public void QuickStep( float stepsize )
		{
			dWorldQuickStep( _This, stepsize );
		} 

		public int QuickStepNumIterations
		{
			get
			{
				int ret = dWorldGetQuickStepNumIterations( _This );
				
				return ret;
			}
			set
			{
				dWorldSetQuickStepNumIterations( _This, value );
			}
		} 

		public float QuickStepW
		{
			get
			{
				float ret = dWorldGetQuickStepW( _This );
				
				return ret;
			}
			set
			{
				dWorldSetQuickStepW( _This, value );
			}
		} 

		public float ContactMaxCorrectingVelocity
		{
			get
			{
				float ret = dWorldGetContactMaxCorrectingVel( _This );
				
				return ret;
			}
			set
			{
				dWorldSetContactMaxCorrectingVel( _This, value );
			}
		} 

		public float ContactSurfaceLayer
		{
			get
			{
				float ret = dWorldGetContactSurfaceLayer( _This );
				
				return ret;
			}
			set
			{
				dWorldSetContactSurfaceLayer( _This, value );
			}
		} 

		public void StepFast1( float stepsize, int maxiterations )
		{
			dWorldStepFast1( _This, stepsize, maxiterations );
		} 

		public int AutoEnableDepthSF1
		{
			get
			{
				int ret = dWorldGetAutoEnableDepthSF1( _This );
				
				return ret;
			}
			set
			{
				dWorldSetAutoEnableDepthSF1( _This, value );
			}
		} 

		public float AutoDisableLinearThreshold
		{
			get
			{
				float ret = dWorldGetAutoDisableLinearThreshold( _This );
				
				return ret;
			}
			set
			{
				dWorldSetAutoDisableLinearThreshold( _This, value );
			}
		} 

		public float AutoDisableAngularThreshold
		{
			get
			{
				float ret = dWorldGetAutoDisableAngularThreshold( _This );
				
				return ret;
			}
			set
			{
				dWorldSetAutoDisableAngularThreshold( _This, value );
			}
		} 

		public int AutoDisableAverageSamplesCount
		{
			get
			{
				int ret = dWorldGetAutoDisableAverageSamplesCount( _This );
				
				return ret;
			}
			set
			{
				// Cast to uint, so a negative value wraps: -1 is passed as 4294967295.
				dWorldSetAutoDisableAverageSamplesCount( _This, (uint)value );
			}
		} 

		public int AutoDisableSteps
		{
			get
			{
				int ret = dWorldGetAutoDisableSteps( _This );
				
				return ret;
			}
			set
			{
				dWorldSetAutoDisableSteps( _This, value );
			}
		} 

		public float AutoDisableTime
		{
			get
			{
				float ret = dWorldGetAutoDisableTime( _This );
				
				return ret;
			}
			set
			{
				dWorldSetAutoDisableTime( _This, value );
			}
		} 

		/// <summary>
		/// Maps the native int to bool: any nonzero value reads as true, and the setter sends 1 or
		/// 0.
		/// </summary>
		public bool AutoDisableFlag
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool ret;
				
				ret = ( dWorldGetAutoDisableFlag( _This ) != 0 );
				
				return ret;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				int flag;
				if( value )
				{
					flag = 1;
				}
				else
				{
					flag = 0;
				};
				dWorldSetAutoDisableFlag( _This, flag );
			}
		} 

		public float LinearDampingThreshold
		{
			get
			{
				float ret = dWorldGetLinearDampingThreshold( _This );
				
				return ret;
			}
			set
			{
				dWorldSetLinearDampingThreshold( _This, value );
			}
		} 

		public float AngularDampingThreshold
		{
			get
			{
				float ret = dWorldGetAngularDampingThreshold( _This );
				
				return ret;
			}
			set
			{
				dWorldSetAngularDampingThreshold( _This, value );
			}
		} 

		public float LinearDamping
		{
			get
			{
				float ret = dWorldGetLinearDamping( _This );
				
				return ret;
			}
			set
			{
				dWorldSetLinearDamping( _This, value );
			}
		} 

		public float AngularDamping
		{
			get
			{
				float ret = dWorldGetAngularDamping( _This );
				
				return ret;
			}
			set
			{
				dWorldSetAngularDamping( _This, value );
			}
		} 

		public void SetDamping( float linear_scale, float angular_scale )
		{
			dWorldSetDamping( _This, linear_scale, angular_scale );
		} 

		public float MaxAngularSpeed
		{
			get
			{
				float ret = dWorldGetMaxAngularSpeed( _This );
				
				return ret;
			}
			set
			{
				dWorldSetMaxAngularSpeed( _This, value );
			}
		} 

		/// <summary>
		/// true comes from Dispose() and also detaches the bodies; false only releases the native
		/// world.
		/// </summary>
		protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool isDisposing )
		{
			if( isDisposing )
			{
				DisposeManaged();
			}
			else
			{
				Disposing( );
			}
		} 

		public void Dispose()
		{
			Dispose( true ); GC.SuppressFinalize( this );
		} 

		#endregion 
		
		
		
	} // DWorld 
}
#pragma warning restore 162
#pragma warning restore 169
#pragma warning restore 414
#pragma warning restore 649
#pragma warning restore 693
#pragma warning restore 1591
