/*
 * Wraps a native ODE body pointer so managed code can create, move, push and query a rigid body,
 * and later destroy it. The public constructor creates the native body, registers the wrapper in
 * DRegisteredObjects under its pointer, and adds it to the owning DWorld's body map. Dispose
 * undoes those steps in reverse before calling dBodyDestroy. Vector, matrix and mass getters fill
 * one cached wrapper per property and return it, so repeated reads share storage. Vector arguments
 * are unpacked into three floats read from consecutive memory. The Move event installs a native
 * moved callback while handlers exist, and Raise_Move runs those handlers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Skill.Ode.Geometries;
using Skill.Ode.Joints;
using static Module1;
#pragma warning disable 162
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 649
#pragma warning disable 693
#pragma warning disable 1591
namespace Skill.Ode
{
	public unsafe partial class DBody : DIRegisteredObject, IDisposable
	{
		
		#region  Members ( 17 ) 

		/// <summary>
		/// When true, this wrapper owns the native body: it is registered, and Disposing calls
		/// dBodyDestroy. DWorld clears this flag when the world is disposed first.
		/// </summary>
		internal bool _Free;
		internal bool _Disposed;
		/// <summary>
		/// Native body pointer; Disposing sets it to null.
		/// </summary>
		internal dxBody *_This;
		internal string _Name ;
		internal DWorld _World ; 
		internal object _UserData ; 
		/// <summary>
		/// Each of these is created by its property getter on the first read and reused by every
		/// later read of that property.
		/// </summary>
		internal DVector3 _Position ; 
		internal DMatrix3 _Rotation ; 
		internal DMatrix3 _WorldMatrix ; 
		internal DQuaternion _Quaternion ; 
		internal DVector3 _LinearVelocity ; 
		internal DVector3 _AngularVelocity ; 
		internal DMass _Mass ; 
		internal DVector3 _Force ; 
		internal DVector3 _Torque ; 
		internal DVector3 _FiniteRotationAxis ;
		/// <summary>
		/// Combined Move handlers. It is null when none are attached, which is also when the native
		/// moved callback has been cleared.
		/// </summary>
		private DbodyCallbackHandler _MoveHandlers;
		#endregion 
		
		
		
		#region  Constructors ( 3 ) and destructor
		
		/// <summary>
		/// Binds the wrapper to a native body. Only a non-null pointer that this wrapper owns goes
		/// into DRegisteredObjects. Wrappers around borrowed pointers can't be found by pointer
		/// lookup, and DOde.Close doesn't count them.
		/// </summary>
		internal void _SetPointer( dxBody * instance, [MarshalAs(UnmanagedType.U1)]bool free )
		{
			_This = instance ;
			_Free = free;
			_Disposed = false;
			if( instance != null && free )
			{
				DRegisteredObjects.Add( this );
			}
		} 
		
		/// <summary>
		/// Wraps an existing pointer. Pass free = false for a body that this wrapper must not
		/// destroy or register.
		/// </summary>
		[CLSCompliant( false )]
		internal DBody ( dxBody * instance , [MarshalAs ( UnmanagedType.U1 ) ] bool free )
		{
			_SetPointer( instance , free );
		}

		/// <summary>
		/// Creates a body in world; disposing the body destroys it.
		/// </summary>
		public DBody ( DWorld world ) : this( dBodyCreate( world._This ) , true )
		{
			// The constructor chain has already created and registered the native body, so its
			// pointer is set by the time AddBody computes the key.
			_World = world;
			world.AddBody( this );
		}
		

		#endregion 
		

		#region  Methods ( 38 ) 
		
		/// <summary>
		/// Detaches from the world's body map, then drops cached wrappers, user data and the name.
		/// RemoveBody is skipped when the world has already set _World to null during its own
		/// disposal. This runs before Disposing clears the pointer, because RemoveBody keys on the
		/// pointer.
		/// </summary>
		protected virtual void CollectManagedMemory ()
		{
			if( _World != null )
			{
				_World.RemoveBody( this );	
			}
			_World = null;
			_UserData = null ;
			_Position = null ;
			_Rotation = null ;
			_Quaternion = null ;
			_LinearVelocity = null ;
			_AngularVelocity = null ;
			_Mass = null ;
			_Force = null ;
			_Torque = null ;
			_Name = null ;
			_FiniteRotationAxis = null ;
		} 

		public virtual bool Disposed
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return _Disposed;
			}
		} 

		/// <summary>
		/// Managed dispose path. It unregisters and detaches only on the first call, but it always
		/// runs Disposing, which makes no native call once _This is null.
		/// </summary>
		void DisposeManaged ()
		{
			if( ! _Disposed )
			{
				if( _Free )
				{
					DRegisteredObjects.Remove( this );
				}
				CollectManagedMemory( );
			}
			Disposing( );
		}

		/// <summary>
		/// Destroys the native body only if this wrapper owns it, the pointer is set and ODE is
		/// still initialized; after DOde.Close the destroy call is skipped. The fields are reset in
		/// every case.
		/// </summary>
		void Disposing()
		{
			if( _Free && _This != null && DOde.IsInitialized )
			{
				dBodyDestroy( _This );
			}
			_This = null ;
			_Free = false;
			_Disposed = true;
		}

		public virtual IntPtr UnmanagedPointer
		{
			get
			{
				return new IntPtr( _This );
			}
		} 

		/// <summary>
		/// Looks the current pointer up in DRegisteredObjects. It is false for wrappers built with
		/// free = false, since those are never added.
		/// </summary>
		public virtual bool IsRegistered
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return ( DRegisteredObjects.Get( new IntPtr( _This ) ) != null );
			}
		} 

		public virtual string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		} 

		public float AutoDisableLinearThreshold
		{
			get
			{
				float ret = dBodyGetAutoDisableLinearThreshold( _This );
				
				return ret;
			}
			set
			{
				dBodySetAutoDisableLinearThreshold( _This, value );
			}
		} 

		public float AutoDisableAngularThreshold
		{
			get
			{
				float ret = dBodyGetAutoDisableAngularThreshold( _This );
				
				return ret;
			}
			set
			{
				dBodySetAutoDisableAngularThreshold( _This, value );
			}
		} 

		public int AutoDisableAverageSamplesCount
		{
			get
			{
				int ret = dBodyGetAutoDisableAverageSamplesCount( _This );
				
				return ret;
			}
			set
			{
				// The int is cast to uint, so a negative value wraps: -1 is passed as 4294967295.
				dBodySetAutoDisableAverageSamplesCount( _This, (uint)value );
			}
		} 

		public int AutoDisableSteps
		{
			get
			{
				int ret = dBodyGetAutoDisableSteps( _This );
				
				return ret;
			}
			set
			{
				dBodySetAutoDisableSteps( _This, value );
			}
		} 

		public float AutoDisableTime
		{
			get
			{
				float ret = dBodyGetAutoDisableTime( _This );
				
				return ret;
			}
			set
			{
				dBodySetAutoDisableTime( _This, value );
			}
		} 

		/// <summary>
		/// Returns the raw native int; unlike DWorld.AutoDisableFlag, it isn't mapped to bool.
		/// </summary>
		public int AutoDisableFlag
		{
			get
			{
				int ret = dBodyGetAutoDisableFlag( _This );
				
				return ret;
			}
			set
			{
				dBodySetAutoDisableFlag( _This, value );
			}
		} 

		public void SetAutoDisableDefaults( )
		{
			dBodySetAutoDisableDefaults( _This );
		} 

		public DWorld World
		{
			get
			{
				return _World;
			}
		} 

		public object UserData
		{
			get
			{
				return _UserData;
			}
			set
			{
				_UserData = value;
			}
		} 

		public DVector3 Position
		{
			get
			{
				// Copies into the cached vector, so a reference returned earlier changes when
				// Position is read again. Copy the components out to keep a snapshot.
				if( _Position == null )
				{ 
					_Position = new DVector3( ); 
				}
				dBodyCopyPosition( _This, _Position._This );
				
				return _Position;
			}
			set
			{
				// Reads x, y and z as three consecutive floats at the vector's pointer.
				dBodySetPosition( _This, *value._This,  *( ( float * ) value._This + 1),  *( ( float * ) value._This + 2));
			}
		} 

		public DMatrix3 Rotation
		{
			get
			{
				if( _Rotation == null )
				{ 
					_Rotation = new DMatrix3( ); 
				}
				dBodyCopyRotation( _This, _Rotation._This );
				
				return _Rotation;
			}
			set
			{
				dBodySetRotation( _This, value._This );
			}
		} 

		/// <summary>
		/// Packs rotation and position into one DMatrix3. Each of the three rows spans four floats:
		/// the rotation takes the first three, and the position component goes in the fourth. As a
		/// result, x, y and z land at offsets 3, 7 and 11.
		/// </summary>
		public DMatrix3 WorldMatrix
		{
			get
			{
				if( _WorldMatrix == null )
				{ 
					_WorldMatrix = new DMatrix3( ); 
				}
				dBodyCopyRotation( _This, _WorldMatrix._This );
				{
					// The position is read through the returned pointer and copied into the matrix
					// at once.
					float * position = dBodyGetPosition( _This );
					*( _WorldMatrix._This + 3) = *position;
					*( _WorldMatrix._This + 7) = *( position + 1);
					*( _WorldMatrix._This + 11) = *( position + 2);
				};
				
				return _WorldMatrix;
			}
			set
			{
				// The setter reads the same layout back: rotation from the matrix, then position
				// from offsets 3, 7 and 11.
				dBodySetRotation( _This, value._This );
				dBodySetPosition( _This, *( ( float * ) value._This + 3),  *( ( float * ) value._This + 7),  *( ( float * ) value._This + 11));
			}
		} 

		public DQuaternion Quaternion
		{
			get
			{
				if( _Quaternion == null )
				{ 
					_Quaternion = new DQuaternion( ); 
				}
				dBodyCopyQuaternion( _This, _Quaternion._This );
				
				return _Quaternion;
			}
			set
			{
				dBodySetQuaternion( _This, value._This );
			}
		} 

		public DVector3 LinearVelocity
		{
			get
			{
				if( _LinearVelocity == null )
				{ 
					_LinearVelocity = new DVector3( ); 
				}
				// ODE returns a pointer to its own velocity data. The three floats are copied into
				// the cached vector, so the returned object holds this read's values until the
				// next read.
				float * velocity = dBodyGetLinearVel( _This );
				*_LinearVelocity._This = *velocity;
				*( _LinearVelocity._This + 1) = *( velocity + 1);
				*( _LinearVelocity._This + 2) = *( velocity + 2);
				
				return _LinearVelocity;
			}
			set
			{
				dBodySetLinearVel( _This, *value._This,  *( ( float * ) value._This + 1),  *( ( float * ) value._This + 2));
			}
		} 

		public DVector3 AngularVelocity
		{
			get
			{
				if( _AngularVelocity == null )
				{ 
					_AngularVelocity = new DVector3( ); 
				}
				float * velocity = dBodyGetAngularVel( _This );
				*_AngularVelocity._This = *velocity;
				*( _AngularVelocity._This + 1) = *( velocity + 1);
				*( _AngularVelocity._This + 2) = *( velocity + 2);
				
				return _AngularVelocity;
			}
			set
			{
				dBodySetAngularVel( _This, *value._This,  *( ( float * ) value._This + 1),  *( ( float * ) value._This + 2));
			}
		} 

		/// <summary>
		/// Reads back into one cached mass; each read overwrites it.
		/// </summary>
		public DMass Mass
		{
			get
			{
				if( _Mass == null )
				{ 
					_Mass = new DMass( ); 
				}
				dBodyGetMass( _This, _Mass._This );
				
				return _Mass;
			}
			set
			{
				dBodySetMass( _This, value._This );
			}
		} 

		/// <summary>
		/// The Add* methods forward to ODE, which adds each call into the body's force and torque
		/// accumulators. Rel variants take the vector in body coordinates, and RelPos variants take
		/// the point in body coordinates.
		/// </summary>
		public void AddForce( DVector3 f )
		{
			dBodyAddForce( _This, *f._This,  *( ( float * ) f._This + 1),  *( ( float * ) f._This + 2));
		} 

		public void AddForce( float fx, float fy, float fz )
		{
			dBodyAddForce( _This, fx, fy, fz );
		} 

		public void AddTorque( DVector3 f )
		{
			dBodyAddTorque( _This, *f._This,  *( ( float * ) f._This + 1),  *( ( float * ) f._This + 2));
		} 

		public void AddTorque( float fx, float fy, float fz )
		{
			dBodyAddTorque( _This, fx, fy, fz );
		} 

		public void AddRelativeForce( DVector3 f )
		{
			dBodyAddRelForce( _This, *f._This,  *( ( float * ) f._This + 1),  *( ( float * ) f._This + 2));
		} 

		public void AddRelativeForce( float fx, float fy, float fz )
		{
			dBodyAddRelForce( _This, fx, fy, fz );
		} 

		public void AddRelativeTorque( DVector3 f )
		{
			dBodyAddRelTorque( _This, *f._This,  *( ( float * ) f._This + 1),  *( ( float * ) f._This + 2));
		} 

		public void AddRelativeTorque( float fx, float fy, float fz )
		{
			dBodyAddRelTorque( _This, fx, fy, fz );
		} 

		public void AddForceAtPosition( DVector3 f, DVector3 p )
		{
			dBodyAddForceAtPos( _This, *f._This,  *( ( float * ) f._This + 1),  *( ( float * ) f._This + 2), *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2));
		} 

		public void AddForceAtPosition( float fx, float fy, float fz, float px, float py, float pz )
		{
			dBodyAddForceAtPos( _This, fx, fy, fz, px, py, pz );
		} 

		public void AddForceAtRelativePosition( DVector3 f, DVector3 p )
		{
			dBodyAddForceAtRelPos( _This, *f._This,  *( ( float * ) f._This + 1),  *( ( float * ) f._This + 2), *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2));
		} 

		public void AddForceAtRelativePosition( float fx, float fy, float fz, float px, float py, float pz )
		{
			dBodyAddForceAtRelPos( _This, fx, fy, fz, px, py, pz );
		} 

		public void AddRelativeForceAtPosition( DVector3 f, DVector3 p )
		{
			dBodyAddRelForceAtPos( _This, *f._This,  *( ( float * ) f._This + 1),  *( ( float * ) f._This + 2), *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2));
		} 

		public void AddRelativeForceAtPosition( float fx, float fy, float fz, float px, float py, float pz )
		{
			dBodyAddRelForceAtPos( _This, fx, fy, fz, px, py, pz );
		} 

		public void AddRelativeForceAtRelativePosition( DVector3 f, DVector3 p )
		{
			dBodyAddRelForceAtRelPos( _This, *f._This,  *( ( float * ) f._This + 1),  *( ( float * ) f._This + 2), *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2));
		} 

		public void AddRelativeForceAtRelativePosition( float fx, float fy, float fz, float px, float py, float pz )
		{
			dBodyAddRelForceAtRelPos( _This, fx, fy, fz, px, py, pz );
		} 

		/// <summary>
		/// Returns the accumulated force copied at this read. The setter replaces the accumulator
		/// instead of adding to it.
		/// </summary>
		public DVector3 Force
		{
			get
			{
				if( _Force == null )
				{ 
					_Force = new DVector3( ); 
				}
				float * force = dBodyGetForce( _This );
				*_Force._This = *force;
				*( _Force._This + 1) = *( force + 1);
				*( _Force._This + 2) = *( force + 2);
				
				return _Force;
			}
			set
			{
				dBodySetForce( _This, *value._This,  *( ( float * ) value._This + 1),  *( ( float * ) value._This + 2));
			}
		} 

		public DVector3 Torque
		{
			get
			{
				if( _Torque == null )
				{ 
					_Torque = new DVector3( ); 
				}
				float * torque = dBodyGetTorque( _This );
				*_Torque._This = *torque;
				*( _Torque._This + 1) = *( torque + 1);
				*( _Torque._This + 2) = *( torque + 2);
				
				return _Torque;
			}
			set
			{
				dBodySetTorque( _This, *value._This,  *( ( float * ) value._This + 1),  *( ( float * ) value._This + 2));
			}
		} 

		/// <summary>
		/// These point and vector helpers write their answer into the caller's result vector, which
		/// must already exist; nothing is returned or cached.
		/// </summary>
		public void GetRelativePointPosition( DVector3 p, DVector3 result )
		{
			dBodyGetRelPointPos( _This, *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2), result._This );
		} 

		public void GetRelativePointPosition( float px, float py, float pz, DVector3 result )
		{
			dBodyGetRelPointPos( _This, px, py, pz, result._This );
		} 

		public void GetRelativePointVelocity( DVector3 p, DVector3 result )
		{
			dBodyGetRelPointVel( _This, *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2), result._This );
		} 

		public void GetRelativePointVelocity( float px, float py, float pz, DVector3 result )
		{
			dBodyGetRelPointVel( _This, px, py, pz, result._This );
		} 

		public void GetPointVelocity( DVector3 p, DVector3 result )
		{
			dBodyGetPointVel( _This, *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2), result._This );
		} 

		public void GetPointVelocity( float px, float py, float pz, DVector3 result )
		{
			dBodyGetPointVel( _This, px, py, pz, result._This );
		} 

		public void GetPositionRelativePoint( DVector3 p, DVector3 result )
		{
			dBodyGetPosRelPoint( _This, *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2), result._This );
		} 

		public void GetPositionRelativePoint( float px, float py, float pz, DVector3 result )
		{
			dBodyGetPosRelPoint( _This, px, py, pz, result._This );
		} 

		public void VectorToWorld( DVector3 p, DVector3 result )
		{
			dBodyVectorToWorld( _This, *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2), result._This );
		} 

		public void VectorToWorld( float px, float py, float pz, DVector3 result )
		{
			dBodyVectorToWorld( _This, px, py, pz, result._This );
		} 

		public void VectorFromWorld( DVector3 p, DVector3 result )
		{
			dBodyVectorFromWorld( _This, *p._This,  *( ( float * ) p._This + 1),  *( ( float * ) p._This + 2), result._This );
		} 

		public void VectorFromWorld( float px, float py, float pz, DVector3 result )
		{
			dBodyVectorFromWorld( _This, px, py, pz, result._This );
		} 

		public int FiniteRotationMode
		{
			get
			{
				int ret = dBodyGetFiniteRotationMode( _This );
				
				return ret;
			}
			set
			{
				dBodySetFiniteRotationMode( _This, value );
			}
		} 

		/// <summary>
		/// The native copy call fills the cached axis, so it is reused the same way as Position.
		/// </summary>
		public DVector3 FiniteRotationAxis
		{
			get
			{
				if( _FiniteRotationAxis == null )
				{ 
					_FiniteRotationAxis = new DVector3( ); 
				}
				dBodyGetFiniteRotationAxis( _This, _FiniteRotationAxis._This );
				
				return _FiniteRotationAxis;
			}
			set
			{
				dBodySetFiniteRotationAxis( _This, *value._This,  *( ( float * ) value._This + 1),  *( ( float * ) value._This + 2));
			}
		} 

		public int NumJoints
		{
			get
			{
				int ret = dBodyGetNumJoints( _This );
				
				return ret;
			}
		} 

		/// <summary>
		/// Maps the joint at index back to its managed wrapper through DRegisteredObjects. It
		/// returns null when ODE gives no joint, when the pointer isn't registered, or when the
		/// registered object isn't a DJoint.
		/// </summary>
		public DJoint GetJoint( int index )
		{
			DJoint ret = null;
			DIRegisteredObject o = null;
			
			dxJoint *pRet = dBodyGetJoint( _This, index );
			if( pRet != null )
			{
				o = DRegisteredObjects.Get( new IntPtr( pRet ) );
				if( o != null )
				{
					ret = o as DJoint;
				}
			}
			
			return ret;
		} 

		public void Enable( )
		{
			dBodyEnable( _This );
		} 

		public void Disable( )
		{
			dBodyDisable( _This );
		} 

		public bool IsEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Only a native value of exactly 1 counts as enabled; any other value reads as
				// false.
				return ( dBodyIsEnabled( _This ) == 1 );
			}
		} 

		public int GravityMode
		{
			get
			{
				int ret = dBodyGetGravityMode( _This );
				
				return ret;
			}
			set
			{
				dBodySetGravityMode( _This, value );
			}
		} 

		/// <summary>
		/// Both accessors are synchronized on the instance, so concurrent subscribes and
		/// unsubscribes don't overwrite each other's delegate changes.
		/// </summary>
		public event DbodyCallbackHandler Move
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				_MoveHandlers = (DbodyCallbackHandler) System.Delegate.Combine(_MoveHandlers, value);
				// ODE calls back after each step only while a handler is attached.
				dBodySetMovedCallback( _This, &Dbody_Callback );
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				_MoveHandlers = (DbodyCallbackHandler) System.Delegate.Remove(_MoveHandlers, value);
				// The native callback is cleared only when the last handler is gone. Removing a
				// handler that was never added leaves the list unchanged.
				if( _MoveHandlers == null )
				{
					dBodySetMovedCallback( _This, null );
				}
			}
		}
		[System.Runtime.CompilerServices.SpecialName]
		protected void raise_Move(DBody body)
		{
			// Copies the field first, so a concurrent remove between the null check and the call
			// can't leave a null delegate to invoke.
			DbodyCallbackHandler handler = _MoveHandlers;
			if(handler != null)
			{
				handler(body);
			}
		}
		/// <summary>
		/// Raises Move on this body with the body itself as the argument.
		/// </summary>
		internal void Raise_Move()	
		{
		    raise_Move(this);
		}

		/// <summary>
		/// Uses the same registry lookup as GetJoint. It returns null when the body has no geometry
		/// or its first geometry has no registered DGeometry wrapper.
		/// </summary>
		public DGeometry FirstGeometry
		{
			get
			{
				DGeometry ret = null;
				DIRegisteredObject o = null;
				
				dxGeom *pRet = dBodyGetFirstGeom( _This );
				if( pRet != null )
				{
					o = DRegisteredObjects.Get( new IntPtr( pRet ) );
					if( o != null )
					{
						ret = o as DGeometry;
					}
				}
				
				return ret;
			}
		} 

		/// <summary>
		/// Steps from g to the next geometry on the body. A null g returns null without a native
		/// call. Starting at FirstGeometry and calling this until null visits the list, but an
		/// unregistered geometry also yields null and ends such a loop early.
		/// </summary>
		public DGeometry GetNextGeometry( DGeometry g )
		{
			DGeometry ret = null;
			DIRegisteredObject o = null;
			
			if( g != null )
			{
				
				dxGeom *pRet = dBodyGetNextGeom( g._Geom( ) );
				if( pRet != null )
				{
					o = DRegisteredObjects.Get( new IntPtr( pRet ) );
					if( o != null )
					{
						ret = o as DGeometry;
					}
				}
			}
			
			return ret;
			
		} 

		public void SetDampingDefaults( )
		{
			dBodySetDampingDefaults( _This );
		} 

		public float LinearDamping
		{
			get
			{
				float ret = dBodyGetLinearDamping( _This );
				
				return ret;
			}
			set
			{
				dBodySetLinearDamping( _This, value );
			}
		} 

		public float AngularDamping
		{
			get
			{
				float ret = dBodyGetAngularDamping( _This );
				
				return ret;
			}
			set
			{
				dBodySetAngularDamping( _This, value );
			}
		} 

		/// <summary>
		/// Sets the linear and angular damping scales in one native call.
		/// </summary>
		public void SetDamping( float linearScale, float angularScale )
		{
			dBodySetDamping( _This, linearScale, angularScale );
		} 

		public float LinearDampingThreshold
		{
			get
			{
				float ret = dBodyGetLinearDampingThreshold( _This );
				
				return ret;
			}
			set
			{
				dBodySetLinearDampingThreshold( _This, value );
			}
		} 

		public float AngularDampingThreshold
		{
			get
			{
				float ret = dBodyGetAngularDampingThreshold( _This );
				
				return ret;
			}
			set
			{
				dBodySetAngularDampingThreshold( _This, value );
			}
		} 

		public float MaxAngularSpeed
		{
			get
			{
				float ret = dBodyGetMaxAngularSpeed( _This );
				
				return ret;
			}
			set
			{
				dBodySetMaxAngularSpeed( _This, value );
			}
		} 

		/// <summary>
		/// true comes from Dispose() and also unlinks managed state; false only releases the native
		/// body.
		/// </summary>
		protected virtual void Dispose( [MarshalAs( UnmanagedType.U1 )] bool isDisposing )
		{
			if( isDisposing )
			{
				DisposeManaged();
			}
			else
			{
				Disposing();
			}
		} 

		public void Dispose()
		{
			Dispose(true);
			// Finalization is suppressed because both the managed and native parts have been
			// released.
			GC.SuppressFinalize(this);
		}

		#endregion 
		
		
		
	} // DBody 
}
#pragma warning restore 162
#pragma warning restore 169
#pragma warning restore 414
#pragma warning restore 649
#pragma warning restore 693
#pragma warning restore 1591
