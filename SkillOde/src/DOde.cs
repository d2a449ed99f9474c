/*
 * Holds process-wide ODE setup and teardown, plus a flag recording whether ODE is currently
 * initialized. DBody and DWorld read that flag and skip native destroy calls once it is false.
 * Close refuses to shut ODE down while any wrapper remains in DRegisteredObjects.
 */
using System;
using System.Text;
using static Module1;
#pragma warning disable 162
#pragma warning disable 169
#pragma warning disable 414
#pragma warning disable 649
#pragma warning disable 693
#pragma warning disable 1591
namespace Skill.Ode
{
	unsafe public static partial class DOde
	{
		#region  Enums ( 2 ) 

		public enum DAllocateOdeDataFlags
		{
			/// <summary>
			/// Cast to uint, MaskAll has every bit set.
			/// </summary>
			MaskAll = -1,
			CollisionData = 1,
			BasicData = 0
		}
		
		public enum DInitializeOdeFlags
		{
			ManualThreadCleanup = 1
		}

		#endregion 
		

		#region  Members ( 2 ) 

		/// <summary>
		/// Each Initialize variant sets this to true after its native call returns, and Close sets
		/// it back to false.
		/// </summary>
		static bool isInitialized;

		#endregion 
		

		#region  Properties ( 1 ) 

		public static bool IsInitialized
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return isInitialized;
			}
		} 

		#endregion 
		

		#region  Methods ( 6 ) 
		
		public static void Initialize( )
		{
			dInitODE( );
			isInitialized = true;
		} 

		public static void Initialize2( uint uiInitFlags )
		{
			dInitODE2( uiInitFlags );
			isInitialized = true;
		}

		public static void Initialize2( DInitializeOdeFlags uiInitFlags )
		{
			dInitODE2( (uint) uiInitFlags );
			isInitialized = true;
		} 

		public static int AllocateDataForThread( DAllocateOdeDataFlags uiAllocateFlags )
		{
			int ret = dAllocateODEDataForThread( (uint) uiAllocateFlags );
			
			return ret;
		} 

		public static void CleanupAllDataForThread( )
		{
			dCleanupODEAllDataForThread( );
		} 

		public static void Close( )
		{
			DIRegisteredObject obj = null ;
			StringBuilder sb = null;
			// If any registered object remains, Close throws an ApplicationException. The message
			// lists each object's ToString, followed by " : " and the name when one is set. In
			// that case dCloseODE isn't called and IsInitialized stays true.
			if( DRegisteredObjects.objects.Count > 0 )
			{
				sb = new StringBuilder( );
				foreach( DIRegisteredObject item in DRegisteredObjects.objects.Values )
				{
					obj = item;
					string name;
					if( string.IsNullOrEmpty( obj.Name ) )
					{
						name = "";
					}
					else
					{
						name = " : " + obj.Name;
					}
					sb.AppendLine( obj.ToString( ) + name ); 
				}
				int count = DRegisteredObjects.objects.Count;
				throw new System.ApplicationException( "You must dispose all registered objects before close ode\n" + count.ToString( ) + " Remained objects are \n" + sb.ToString( ) );
			}
			dCloseODE( );
			isInitialized = false;
		} 

		#endregion 
		
		
		
	} // DOde 
}
#pragma warning restore 162
#pragma warning restore 169
#pragma warning restore 414
#pragma warning restore 649
#pragma warning restore 693
#pragma warning restore 1591
