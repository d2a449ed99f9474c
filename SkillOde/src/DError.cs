/*
 * Routes ODE's error, debug and message reports to managed events. Adding a handler installs the
 * matching native callback from Module1, and removing the last handler uninstalls it. The Generate
 * methods store a caller object in a static field, convert the text to a native ANSI string and
 * call ODE. The internal Raise methods, when called, fire the event with that stored object and
 * then clear it. There is one stored object per channel, so a second Generate call made before the
 * report is raised replaces the first object.
 */
namespace Skill.Ode
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;

    public static class DError
    {
        private static DMessageFunction _ErrorHandlerInvoker;
        private static DMessageFunction _DebugHandlerInvoker;
        private static DMessageFunction _MessageHandlerInvoker;

        public static event DMessageFunction ErrorHandler
        {
            // On a static member, Synchronized locks the type, so adds and removes on all three
            // events run one at a time.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _ErrorHandlerInvoker = (DMessageFunction) Delegate.Combine(_ErrorHandlerInvoker, value);
                // The native callback is set again on every add, and later adds install the same
                // address as the first.
                unsafe { Module1.dSetErrorHandler(&Module1.Error_Callback); }
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _ErrorHandlerInvoker = (DMessageFunction) Delegate.Remove(_ErrorHandlerInvoker, value);
                // ODE is handed its callback only while a handler is attached; otherwise it
                // prints its reports itself.
                if (_ErrorHandlerInvoker == null) unsafe { Module1.dSetErrorHandler(null); }
            }
        }
		private static void raise_ErrorHandler(Int32 errNum, String msg, Object data)
		{
			DMessageFunction invoker = _ErrorHandlerInvoker;   // thread-safe, immutable copy
			if (invoker != null) invoker(errNum, msg, data);
		}
        public static event DMessageFunction DebugHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _DebugHandlerInvoker = (DMessageFunction) Delegate.Combine(_DebugHandlerInvoker, value);
                unsafe { Module1.dSetDebugHandler(&Module1.Debug_Callback); }
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _DebugHandlerInvoker = (DMessageFunction) Delegate.Remove(_DebugHandlerInvoker, value);
                if (_DebugHandlerInvoker == null) unsafe { Module1.dSetDebugHandler(null); }
            }
        }
		private static void raise_DebugHandler(Int32 errNum, String msg, Object data)
		{
			DMessageFunction invoker = _DebugHandlerInvoker;   // thread-safe, immutable copy
			if (invoker != null) invoker(errNum, msg, data);
		}
        public static event DMessageFunction MessageHandler
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                _MessageHandlerInvoker = (DMessageFunction) Delegate.Combine(_MessageHandlerInvoker, value);
                unsafe { Module1.dSetMessageHandler(&Module1.Message_Callback); }
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                _MessageHandlerInvoker = (DMessageFunction) Delegate.Remove(_MessageHandlerInvoker, value);
                if (_MessageHandlerInvoker == null) unsafe { Module1.dSetMessageHandler(null); }
            }
        }
		private static void raise_MessageHandler(Int32 errNum, String msg, Object data)
		{
			DMessageFunction invoker = _MessageHandlerInvoker;   // thread-safe, immutable copy
			if (invoker != null) invoker(errNum, msg, data);
		}

		/// <summary>
		/// One pending caller object per channel, set by the Generate method and consumed by the
		/// matching Raise method.
		/// </summary>
		private static Object _ErrorObj;
		private static Object _DebugObj;
		private static Object _MessageObj;

        public unsafe static void GenerateError(Int32 errNum, String msg, Object data)
        {
			// Stored before the native call so that the matching Raise call can pass it to the
			// handlers.
			_ErrorObj = data;
			if (!string.IsNullOrEmpty(msg))
			{
				sbyte* nativeMsg;
				IntPtr msgHandle;
				// The text becomes a newly allocated ANSI copy, freed right after ODE returns;
				// null and empty text send a null pointer instead.
				msgHandle = Marshal.StringToHGlobalAnsi(msg);
				nativeMsg = (sbyte*)msgHandle.ToPointer();
				Module1.dError(errNum, nativeMsg, 0);
				Marshal.FreeHGlobal(new IntPtr(nativeMsg));
			}
			else
			{
				Module1.dError(errNum, null, 0);
			}
        }
		/// <summary>
		/// Same flow as GenerateError, on the debug channel with _DebugObj.
		/// </summary>
		public unsafe static void GenerateDebug(Int32 errNum, String msg, Object data)
		{
			_DebugObj = data;
			if (!string.IsNullOrEmpty(msg))
			{
				sbyte* nativeMsg;
				IntPtr msgHandle;
				msgHandle = Marshal.StringToHGlobalAnsi(msg);
				nativeMsg = (sbyte*)msgHandle.ToPointer();
				Module1.dDebug(errNum, nativeMsg, 0);
				Marshal.FreeHGlobal(new IntPtr(nativeMsg));
			}
			else
			{
				Module1.dDebug(errNum, null, 0);
			}
		}
		public unsafe static void GenerateMessage(Int32 errNum, String msg, Object data)
		{
			_MessageObj = data;
			if (!string.IsNullOrEmpty(msg))
			{
				sbyte* nativeMsg;
				IntPtr msgHandle;
				msgHandle = Marshal.StringToHGlobalAnsi(msg);
				nativeMsg = (sbyte*)msgHandle.ToPointer();
				Module1.dMessage(errNum, nativeMsg, 0);
				Marshal.FreeHGlobal(new IntPtr(nativeMsg));
			}
			else
			{
				Module1.dMessage(errNum, null, 0);
			}
		}

		internal static void Raise_ErrorHandler(int errNum, string msg)
		{
			// The stored object is cleared after the handlers run, so a later report with no
			// Generate call gets null.
			raise_ErrorHandler(errNum, msg, _ErrorObj);
			_ErrorObj = null;
		}
		internal static void Raise_DebugHandler(int errNum, string msg)
		{
			raise_DebugHandler(errNum, msg, _DebugObj);
			_DebugObj = null;
		}
		internal static void Raise_MessageHandler(int errNum, string msg)
		{
			raise_MessageHandler(errNum, msg, _MessageObj);
			_MessageObj = null;
		}
    }
}
