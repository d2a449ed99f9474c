/*
 * Keeps the module's start-up and shutdown state and turns native callbacks into managed calls,
 * and wraps native float buffers for boxes and vectors. Initialize raises appDomainCount and
 * records a failure message in a GCHandle held inside the LanguageSupport block. Cleanup and
 * DomainUnload lower that count, and the caller that brings it to zero runs process teardown. A
 * reference-counted lock object, reached through another GCHandle, guards the exit lists. Each
 * callback takes a native address, finds the managed wrapper registered under it in
 * DRegisteredObjects, and forwards to that wrapper's delegate or event. DAabb and DVector3 read
 * and write floats through a raw pointer and free it on Dispose only when they allocated it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Threading;
using Skill.Ode;

internal partial class Module1
{
    // Start-up state and steps named by the code below and held by no other file.
    internal static bool initializedInDefaultDomain, needsUninitialization, initializedInOtherDomain, cRuntimeStarted;
    /// <summary>
    /// Number of live initializations. Initialize raises it, and Cleanup and DomainUnload lower it.
    /// The call that brings it to 0 also runs UninitializeProcess.
    /// </summary>
    internal static int appDomainCount;
    /// <summary>
    /// uint.MaxValue in either reason field means "no reason set". The Is* checks below compare
    /// against that value.
    /// </summary>
    internal static uint __exit_list_size, __native_dllmain_reason = uint.MaxValue, __native_vcclrit_reason = uint.MaxValue;
    /// <summary>
    /// _initatexit_m sets both of these to the same encoded block start, which is how an empty list
    /// is represented.
    /// </summary>
    internal static unsafe delegate*<void>* __onexitbegin_m, __onexitend_m;
    internal static __enative_startup_state __native_startup_state;

    /// <summary>
    /// InOtherDomain is the exact negation, so at any moment exactly one of these two returns true.
    /// </summary>
    internal static bool InDefaultDomain() => isDefaultDomain;
    internal static bool InOtherDomain() => !isDefaultDomain;
    internal static void InitializeDefaultDomainCore() { }
    internal static unsafe void InitializeCore(LanguageSupport* __instance) { }
    internal static void UninitializeProcess() { }
    internal static void _exit_callback() { }
    internal static void _app_exit_callback() { }

    /// <summary>
    /// The lock object of the exit lists, kept through a GCHandle stored in atExitLock.
    /// </summary>
    internal static unsafe void AllocateLockHandle(object value) => atExitLock = GCHandle.ToIntPtr(GCHandle.Alloc(value)).ToPointer();
    /// <summary>
    /// Returns null when no handle is stored. IsLockInitialized and TryEnterLock rely on that to
    /// detect a lock that was never created or has already been freed.
    /// </summary>
    internal static unsafe object GetLockObject() => atExitLock == null ? null : GCHandle.FromIntPtr(new IntPtr(atExitLock)).Target;
    internal static unsafe void FreeLockHandle()
    {
        // Clearing atExitLock after Free makes a second call a no-op and makes IsLockInitialized
        // report false afterwards.
        if (atExitLock != null)
        {
            GCHandle.FromIntPtr(new IntPtr(atExitLock)).Free();
            atExitLock = null;
        }
    }

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInDllMain()
    {
        // uint.MaxValue marks that no DllMain reason is set, so any other value means a DllMain
        // call is under way.
        return __native_dllmain_reason != uint.MaxValue;
    }

    /// <summary>
    /// Reason 1 is the Windows DLL_PROCESS_ATTACH value passed to DllMain.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInProcessAttach()
    {
        return __native_dllmain_reason == 1U;
    }

    /// <summary>
    /// Reason 0 is the Windows DLL_PROCESS_DETACH value.
    /// </summary>
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInProcessDetach()
    {
        return __native_dllmain_reason == 0U;
    }

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsInVcclrit()
    {
        return __native_vcclrit_reason != uint.MaxValue;
    }

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsSafeForManagedCode()
    {
        // True when no DllMain reason is set, when a vcclrit reason is set, or when the DllMain
        // reason is something other than attach or detach. Example: dllmain reason 1 with vcclrit
        // at uint.MaxValue gives false, while dllmain reason 2 gives true.
        return __native_dllmain_reason == uint.MaxValue || (__native_vcclrit_reason != uint.MaxValue || (__native_dllmain_reason != 1U && __native_dllmain_reason != 0U));
    }

    /// <summary>
    /// Ignores cookie and returns 0.
    /// </summary>
    internal static unsafe int DoNothing(void* cookie)
    {
        System.GC.KeepAlive(int.MaxValue);
        return 0;
    }

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsInitialization()
    {
        // Default domain: true until initializedInDefaultDomain is set. Other domain: true only
        // when that domain is not yet initialized and the native start-up state is still
        // uninitialized. For example, a non-default domain whose native state has moved on returns
        // false.
        return (InDefaultDomain() && !initializedInDefaultDomain || InOtherDomain() && (!initializedInOtherDomain && __native_startup_state == __enative_startup_state.uninitialized));
    }

    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool NeedsUninitialization()
    {
        return needsUninitialization;
    }

    /// <summary>
    /// Each Reset method below puts a single field back to 0, false or Progress.State.wait.
    /// </summary>
    internal static void ResetRegistered()
    {
        initialized = 0;
    }

    internal static void ResetUninitialized()
    {
        uninitialized = 0;
    }

    internal static void ResetDefaultDomain()
    {
        isDefaultDomain = false;
    }

    internal static void ResetVtablesState()
    {
        initializedVtables = Progress.State.wait;
    }

    internal static void ResetNativeState()
    {
        initializedNative = Progress.State.wait;
    }

    internal static void ResetPerProcessState()
    {
        initializedPerProcess = Progress.State.wait;
    }

    internal static void ResetPerAppDomainState()
    {
        initializedPerAppDomain = Progress.State.wait;
    }

    internal static unsafe void InitializeDefaultAppDomain(LanguageSupport* __instance)
    {
        // The text stored here is what GetHandleTarget reads back when a load failure is reported.
        SetHandleTarget((MessageHandle*)__instance, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
        InitializeDefaultDomainCore();
    }

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void RegisterDomainUnload(LanguageSupport* __instance)
    {
        // Records the failure text first, so a problem during registration is reported with it.
        // DomainUnload is the handler being registered.
        SetHandleTarget((MessageHandle*)__instance, "The C++ module failed to load during registration for the unload events.\n");
        RegisterModuleUninitializer(new System.EventHandler(DomainUnload));
    }

    internal static void UninitializeAppDomain()
    {
        _app_exit_callback();
    }

    internal static unsafe int UninitializeDefaultDomain(void* cookie)
    {
        // Exit callbacks run before the flags are cleared. The C runtime is shut down only if
        // cRuntimeStarted says it was started. Its state then returns to uninitialized, so
        // NeedsInitialization can report true again. Always returns 0.
        _exit_callback();
        initializedInDefaultDomain = false;
        if (cRuntimeStarted)
        {
            _cexit();
            __native_startup_state = __enative_startup_state.uninitialized;
            cRuntimeStarted = false;
        }

        initializedInOtherDomain = false;
        return 0;
    }

    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    [System.Runtime.ConstrainedExecution.PrePrepareMethod]
    internal static void DomainUnload(object source, System.EventArgs arguments)
    {
        // initialized must be nonzero (registered), and the Exchange on uninitialized lets only the first unload event
        // run the exit callbacks. A second event finds uninitialized already 1 and returns.
        if (initialized != 0 && Interlocked.Exchange(ref uninitialized, 1) == 0)
        {
            // The decrement happens once, before the callbacks, and its result is kept. That way
            // only the unload that takes the count to 0 also runs UninitializeProcess.
            bool result = Interlocked.Decrement(ref appDomainCount) == 0;
            _app_exit_callback();
            if (result)
            {
                UninitializeProcess();
            }
        }
    }

	[System.Diagnostics.DebuggerStepThrough]
    [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void Cleanup(LanguageSupport* __instance, System.Exception innerException)
    {
        try
        {
            // Undoes the increment made in Initialize. When it was the last one, process-wide
            // teardown follows. Any failure here is wrapped together with innerException, the
            // error that caused the cleanup.
            bool flag = Interlocked.Decrement(ref appDomainCount) == 0;
            UninitializeAppDomain();
            if (flag)
            {
                UninitializeProcess();
            }
        }
        catch (System.Exception ex)
        {
            // Reports both the original load failure and the error raised while cleaning up.
            ThrowNestedModuleLoadException(innerException, ex);
        }
        catch
        {
            // Catches non-Exception throws as well, passing null for the second error.
            ThrowNestedModuleLoadException(innerException, null);
        }
    }

	// Managed entry point to run initializers
	[System.Diagnostics.DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
    internal static unsafe void Initialize(LanguageSupport* __instance)
    {
        bool flag = false;
        // The empty try with work in finally makes the increment of appDomainCount and the setting of flag
        // atomic with respect to thread aborts. Without it an abort could leave the counter raised
        // while flag stays false, so Cleanup would never undo it.
        RuntimeHelpers.PrepareConstrainedRegions();
        try
        {
            // The message must be in the handle before any step that can fail, because the catch
            // blocks read it back with GetHandleTarget.
            SetHandleTarget((MessageHandle*)__instance, "The C++ module failed to load.\n");
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
            }
            finally
            {
                Interlocked.Increment(ref appDomainCount);
                flag = true;
            }
            // Runs after the count is raised, so any exception from here on is matched by a
            // Cleanup call in the catch blocks.
            InitializeCore(__instance);
        }
        catch (System.Exception ex)
        {
            // Cleanup is called only if appDomainCount was incremented, which keeps increments and decrements
            // paired.
            if (flag)
            {
                Cleanup(__instance, ex);
            }
            // Reports the handle's current text, which is the message set above unless
            // InitializeCore replaced it.
            ThrowModuleLoadException(GetHandleTarget((MessageHandle*)__instance), ex);
        }
        catch
        {
            if (flag)
            {
                Cleanup(__instance, null);
            }
            ThrowModuleLoadException(GetHandleTarget((MessageHandle*)__instance), null);
        }
    }

    internal static unsafe LanguageSupport* ConstructLanguageSupport(LanguageSupport* __instance)
    {
        // Creates the message GCHandle in the block's first field. Every later SetHandleTarget or
        // GetHandleTarget on this block needs this call first, and DestroyLanguageSupport frees
        // it.
        AllocateHandle((MessageHandle*)__instance);
        return __instance;
    }

    internal static unsafe void DestroyLanguageSupport(LanguageSupport* __instance) => 
        FreeHandle((MessageHandle*)__instance);

    [System.Diagnostics.DebuggerStepThrough]
    internal static unsafe MessageHandle* AllocateHandle(MessageHandle* pHandle)
    {
        // The handle starts with a null target and is stored as a 32-bit int in the first field of
        // pHandle. This assumes a handle value that fits in 32 bits.
        IntPtr num = (IntPtr)GCHandle.Alloc(null);
        *((int*)pHandle) = num.ToInt32();
        return pHandle;
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void FreeHandle(MessageHandle* pHandle)
    {
        // Rebuilds the GCHandle from the 32-bit value AllocateHandle stored. After freeing, the
        // field is zeroed, so it no longer holds a live handle value.
        IntPtr ptr = new IntPtr(*((int*)pHandle));
        GCHandle handle = (GCHandle)ptr;
        handle.Free();
        *((int*)pHandle) = 0;
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static unsafe MessageHandle* SetHandleTarget(MessageHandle* pHandle, string t)
    {
        // Replaces only the handle's target. The handle stays allocated and the same pointer is
        // returned, so calls can be chained.
        IntPtr ptr = new IntPtr(*((int*)pHandle));
        GCHandle handle = (GCHandle)ptr;
        handle.Target = t;
        return pHandle;
    }

    internal static unsafe string GetHandleTarget(MessageHandle* pHandle)
    {
        IntPtr ptr = new IntPtr(*((int*)pHandle));
        GCHandle handle = (GCHandle)ptr;
        // Assumes the target is a string or null, which is all SetHandleTarget stores.
        return (string)handle.Target;
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static unsafe System.ValueType GetLockHandle()
    {
        // Returns the GCHandle boxed as a ValueType, or null when no lock handle exists.
        if (atExitLock != null)
        {
            IntPtr ptr = new IntPtr(atExitLock);
            return (System.ValueType)GCHandle.FromIntPtr(ptr);
        }

        return null;
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void SetLockObject(object value)
    {
        // atExitLock is overwritten with a new handle for value. The handle it held before is not
        // freed here.
        atExitLock = null;
        AllocateLockHandle(value);
    }

	[System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool IsLockInitialized()
    {
        return GetLockObject() != null;
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static unsafe void AddLockReference()
    {
        // On first use this creates the lock object and resets the count before the increment
        // below, so the first caller leaves atExitRefCount at 1.
        if (!IsLockInitialized())
        {
            object value = new object();
            atExitLock = null;
            AllocateLockHandle(value);
            atExitRefCount = 0;
        }

        // Every call adds one reference, whether or not it created the lock. RemoveLockReference
        // or UninitializeLock must be called once for each.
        ++atExitRefCount;
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static void RemoveLockReference()
    {
        // When the last reference goes, FreeLockHandle() tears down the lock. This must pair exactly with
        // AddLockReference or the lock is released early.
        --atExitRefCount;
        if (atExitRefCount == 0)
            FreeLockHandle();
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static void EnterLock()
    {
        // Expects the lock to exist. Unlike TryEnterLock, this does not check first.
        Monitor.Enter(GetLockObject());
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static void ExitLock()
    {
        Monitor.Exit(GetLockObject());
    }

	[System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryEnterLock()
    {
        bool result = false;
        // Returns false without blocking when no lock object exists. A caller should call
        // TryExitLock only after a true result here.
        if (IsLockInitialized())
        {
            Monitor.Enter(GetLockObject());
            result = true;
        }

        return result;
    }

	[System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool TryExitLock()
    {
        bool result = false;
        if (IsLockInitialized())
        {
            Monitor.Exit(GetLockObject());
            result = true;
        }

        return result;
    }

	[System.Diagnostics.DebuggerStepThrough]
    [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    internal static bool InitializeLock()
    {
        // AddLockReference creates the lock when it is missing and stores a non-null object, so
        // the check after it returns true.
        AddLockReference();
        return IsLockInitialized();
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static void UninitializeLock()
    {
        // Does the same as RemoveLockReference: it drops one reference and frees the lock handle
        // at zero.
        --atExitRefCount;
        if (atExitRefCount == 0)
            FreeLockHandle();
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_m()
    {
        // Returns 1 when the lock is ready and the exit list has been allocated, and 0 otherwise.
        int num = 0;
        // The 128-byte block holds 32 entries of 4 bytes each, matching __exit_list_size = 32. Begin and end
        // both start at the encoded block start, meaning the list is empty.
        if (InitializeLock())
        {
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_m = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
            __onexitend_m = __onexitbegin_m;
            __exit_list_size = 32u;
            num = 1;
        }

        return num;
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static unsafe int _initatexit_app_domain()
    {
        // Sets up the app-domain exit list the same way as _initatexit_m, but returns 1 whether or
        // not the lock was ready.
        if (InitializeLock())
        {
            IntPtr ptr = System.Runtime.InteropServices.Marshal.AllocHGlobal(128);
            __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(ptr.ToPointer());
            __onexitend_app_domain = __onexitbegin_app_domain;
            __exit_list_size_app_domain = 32u;
        }

        return 1;
    }

	// return the module handle corresponding the to the current typeof (Module)
	[System.Diagnostics.DebuggerStepThrough]
    internal static ModuleHandle GetThisModuleHandle()
    {
        // The module that defines ThisModule. ResolveMethod resolves tokens against it.
        return typeof (ThisModule).Module.ModuleHandle;
    }

	[System.Diagnostics.DebuggerStepThrough]
    internal static unsafe delegate*<void*> ResolveMethod(delegate*<void*> methodToken)
    {
        // The pointer value is cast to int and used as a method token within this module. The
        // resolved method's native entry point is returned as a function pointer.
        IntPtr fp = GetThisModuleHandle().ResolveMethodHandle((int)methodToken).GetFunctionPointer();
        return (delegate*<void*> )fp.ToPointer();
    }

    /// <summary>
    /// Native memory for a wrapper that owns its value: count floats, cleared to zero. It is
    /// released with delete.
    /// </summary>
    internal static unsafe float* NewFloats(int count)
    {
        // Allocates count floats and clears all of them. Example: count 6 allocates 24 bytes and
        // zeroes 6 floats, which is what DAabb uses.
        float* p = (float*)@new((nuint)(count * sizeof(float)));
        dSetZero(p, count);
        return p;
    }

    internal static unsafe dMass* ConstructMass(dMass* mass)
    {
        // Clears the mass structure in place and returns the same pointer, in constructor style.
        dMassSetZero(mass);
        return mass;
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe void Dbody_Callback(dxBody* body)
    {
        DBody dBody;
        DIRegisteredObject obj = null;
        dBody = null;
        if (body != null)
        {
            IntPtr p = new IntPtr((void*)body);
            obj = DRegisteredObjects.Get(p);
            if (obj != null)
            {
                dBody = obj as DBody;
                if (dBody != null)
                {
                    dBody.Raise_Move();
                }
            }
        }
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe void Error_Callback(int errnum, sbyte* msg, sbyte* ap)
    {
        string message = null;
        if (msg != null)
        {
            // msg is read as a null-terminated byte string. ap is not used, so the message is
            // passed on as it stands.
            message = new string(msg);
        }

        DError.Raise_ErrorHandler(errnum, message);
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe void Debug_Callback(int errnum, sbyte* msg, sbyte* ap)
    {
        string message = null;
        if (msg != null)
        {
            // Same conversion as Error_Callback, forwarded to the debug handler.
            message = new string(msg);
        }

        DError.Raise_DebugHandler(errnum, message);
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe void Message_Callback(int errnum, sbyte* msg, sbyte* ap)
    {
        string message = null;
        if (msg != null)
        {
            // Same conversion as Error_Callback, forwarded to the message handler.
            message = new string(msg);
        }

        DError.Raise_MessageHandler(errnum, message);
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe void Space_NearCallback(void* data, dxGeom* o1, dxGeom* o2)
    {
        DIUnmanagedPointer d = null;
        DSpace owner = null;
        DSpace geom1 = null;
        DSpace geom2 = null;
        IntPtr p1;
        IntPtr p2;
        IntPtr p = new IntPtr(data);
        d = DRegisteredObjects.Get(p);
        // data must be the address the owning DSpace was registered under. The geoms are looked up
        // as DSpace, which every DGeometry is.
        if (d != null)
        {
            owner = d as DSpace;
            // Nothing happens unless data maps to a DSpace that has a NearCallback. That space's
            // _CurrentData is passed along as the user value.
            if (owner != null && owner.NearCallback != null)
            {
                p1 = new IntPtr((void*)o1);
                d = DRegisteredObjects.Get(p1);
                geom1 = d as DSpace;
                p2 = new IntPtr((void*)o2);
                d = DRegisteredObjects.Get(p2);
                geom2 = d as DSpace;
                // Either argument may be null when a geom is unregistered.
                owner.NearCallback(owner._CurrentData, geom1, geom2);
            }
        }
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe float HeightfieldGetHeight_Callback(void* p_user_data, int x, int z)
    {
        Skill.Ode.Geometries.DHeightfieldData dHeightfieldData;
        DIUnmanagedPointer d = null;
        dHeightfieldData = null;
        float result;
        IntPtr p = new IntPtr(p_user_data);
        d = DRegisteredObjects.Get(p);
        if (d != null)
        {
            dHeightfieldData = d as Skill.Ode.Geometries.DHeightfieldData;
            // Returns float.MinValue when the user data is not a registered DHeightfieldData or it
            // has no callback set.
            if (dHeightfieldData != null && dHeightfieldData._Callback != null)
            {
                result = dHeightfieldData._Callback(dHeightfieldData._UserData, x, z);
                return result;
            }
        }

        result = float.MinValue;
        return result;
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe int _TriCallback(dxGeom* TriMesh, dxGeom* RefObject, int TriangleIndex)
    {
        DIUnmanagedPointer d = null;
        Skill.Ode.Geometries.DTriMesh dTriMesh = null;
        int result;
        Skill.Ode.Geometries.DGeometry dGeometry;
        IntPtr ptr2;
        IntPtr p = new IntPtr((void*)TriMesh);
        d = DRegisteredObjects.Get(p);
        // The callback receives the mesh wrapper and, when RefObject is registered, its DGeometry;
        // otherwise it receives null. Returns 0 when the mesh is not registered or has no
        // Callback.
        if (d != null)
        {
            dTriMesh = d as Skill.Ode.Geometries.DTriMesh;
            if (dTriMesh.Callback != null)
            {
                ptr2 = new IntPtr((void*)RefObject);
                d = DRegisteredObjects.Get(ptr2);
                dGeometry = d as Skill.Ode.Geometries.DGeometry;
                result = dTriMesh.Callback(dTriMesh, dGeometry, TriangleIndex);
                return result;
            }
        }

        result = 0;
        return result;
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe void _TriArrayCallback(dxGeom* TriMesh, dxGeom* RefObject, int* TriIndices, int TriCount)
    {
        int num;
        DIUnmanagedPointer d = null;
        Skill.Ode.Geometries.DTriMesh dTriMesh = null;
        int[] array;
        Skill.Ode.Geometries.DGeometry dGeometry = null;
        array = null;
        IntPtr ptr2;
        IntPtr p = new IntPtr((void*)TriMesh);
        d = DRegisteredObjects.Get(p);
        if (d != null)
        {
            dTriMesh = d as Skill.Ode.Geometries.DTriMesh;
            if (dTriMesh.ArrayCallback != null)
            {
                ptr2 = new IntPtr((void*)RefObject);
                d = DRegisteredObjects.Get(ptr2);
                dGeometry = d as Skill.Ode.Geometries.DGeometry;
                // Copies TriCount indices into a new managed array. The managed callback therefore
                // never holds the native buffer. A count of 0 gives an empty array.
                array = new int[TriCount];
                for (num = 0; num < TriCount; num++)
                {
                    array[num] = TriIndices[num];
                }

                dTriMesh.ArrayCallback(dTriMesh, dGeometry, array);
            }
        }
    }

    [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
    internal static unsafe int _TriRayCallback(dxGeom* TriMesh, dxGeom* Ray, int TriangleIndex, float u, float v)
    {
        DIUnmanagedPointer d = null;
        Skill.Ode.Geometries.DTriMesh dTriMesh = null;
        int result;
        Skill.Ode.Geometries.DRay dRay;
        IntPtr ptr2;
        IntPtr p = new IntPtr((void*)TriMesh);
        d = DRegisteredObjects.Get(p);
        // u and v are passed through unchanged. The ray wrapper is null when Ray is not
        // registered, and 0 is returned when no RayCallback is found.
        if (d != null)
        {
            dTriMesh = d as Skill.Ode.Geometries.DTriMesh;
            if (dTriMesh.RayCallback != null)
            {
                ptr2 = new IntPtr((void*)Ray);
                d = DRegisteredObjects.Get(ptr2);
                dRay = d as Skill.Ode.Geometries.DRay;
                result = dTriMesh.RayCallback(dTriMesh, dRay, TriangleIndex, u, v);
                return result;
            }
        }

        result = 0;
        return result;
    }
}

namespace Skill.Ode
{
    /// <summary>
    /// Maps native addresses to the managed wrappers that own them. The callbacks above use it to
    /// turn raw pointers back into objects.
    /// </summary>
    public static class DRegisteredObjects
    {
        public static long GetKey(IntPtr k)
        {
            // Keys are the whole address.
            long int64 = k.ToInt64();
            return int64;
        }

        internal static Dictionary<long, DIRegisteredObject> objects = new Dictionary<long, DIRegisteredObject>();

        public static void Add(DIRegisteredObject p)
        {
            long key = GetKey(p.UnmanagedPointer);
            // When the address is already present, the existing entry is kept and p is not stored,
            // so the first registration wins.
            if (objects.ContainsKey(key))
            {
            }
            else
            {
                objects.Add(key, p);
            }
        }

        public static DIRegisteredObject Get(IntPtr key)
        {
            DIRegisteredObject result;
            DIRegisteredObject p = null;
            // TryGetValue leaves p null for an unknown address, so callers receive null rather
            // than an exception.
            objects.TryGetValue(GetKey(key), out p);
            result = p;
            return result;
        }

        public static void Remove(DIRegisteredObject p)
        {
            // The key comes from the pointer the object reports now. The entry is removed only if
            // that matches the address it was added under.
            IntPtr unmanagedPointer = p.UnmanagedPointer;
            objects.Remove(GetKey(unmanagedPointer));
        }

        public static int RegisteredObjectsCount
        {
            get
            {
                int count = objects.Count;
                return count;
            }
        }
    }

    /// <summary>
    /// Wraps six floats laid out as minX, maxX, minY, maxY, minZ, maxZ. The offsets used by the
    /// properties below follow from that layout.
    /// </summary>
    public class DAabb : DIUnmanagedPointer, System.IDisposable
    {
        /// <summary>
        /// True only when this instance allocated _This. ReleaseUnmanaged deletes the memory only
        /// in that case.
        /// </summary>
        internal bool _Free;

        internal bool _Disposed;

        internal unsafe float* _This;

        /// <summary>
        /// Cached wrappers returned by Min and Max. Each get overwrites them with the current
        /// values.
        /// </summary>
        internal DVector3 _Min;

        internal DVector3 _Max;

        /// <summary>
        /// Resets _Disposed, so a wrapper can be pointed at new memory.
        /// </summary>
        internal unsafe void _SetPointer(float* instance, [MarshalAs(UnmanagedType.U1)] bool free)
        {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }

        internal unsafe DAabb(float* instance)
        {
            // Wraps memory owned elsewhere. _Free is false, so Dispose will not delete it.
            _SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates six floats, cleared to zero; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DAabb()
        {
            _SetPointer(Module1.NewFloats(6), true);
        }

        /// <summary>
        /// Drops the cached vectors without disposing them.
        /// </summary>
        protected virtual void CollectManagedMemory()
        {
            _Min = null;
            _Max = null;
        }

        public virtual bool Disposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool disposed = _Disposed;
                return disposed;
            }
        }

        private void ReleaseManaged()
        {
            // The managed references are dropped only on the first dispose. ReleaseUnmanaged runs
            // on every call, and once _This is null it deletes nothing.
            if (!_Disposed)
            {
                CollectManagedMemory();
            }

            ReleaseUnmanaged();
        }

        private unsafe void ReleaseUnmanaged()
        {
            if (_Free && _This != null)
            {
                // Nulling _This right after keeps a repeated Dispose from deleting twice.
                Module1.delete(_This);
            }

            _This = null;
            _Free = false;
            _Disposed = true;
        }

        public virtual unsafe System.IntPtr UnmanagedPointer
        {
            get
            {
                // Current address of the buffer. It is zero after disposal.
                return new IntPtr(_This);
            }
        }

        public unsafe DVector3 Min
        {
            get
            {
                if (_Min == null)
                {
                    _Min = new DVector3();
                }

                // Byte offsets 0, 8 and 16 are float indexes 0, 2 and 4. For example, 8 /
                // sizeof(float) = 2 reaches minY. The returned vector is a copy, so changing it
                // does not change the box.
                _Min[0] = *_This;
                _Min[1] = *(_This + (8 / sizeof(float)));
                _Min[2] = *(_This + (16 / sizeof(float)));
                DVector3 min = _Min;
                return min;
            }

            set
            {
                *_This = *value._This;
                *(_This + (8 / sizeof(float))) = *(value._This + (4 / sizeof(float)));
                *(_This + (16 / sizeof(float))) = *(value._This + (8 / sizeof(float)));
            }
        }

        public unsafe DVector3 Max
        {
            get
            {
                if (_Max == null)
                {
                    _Max = new DVector3();
                }

                // Byte offsets 4, 12 and 20 are float indexes 1, 3 and 5, the max slots.
                _Max[0] = *(_This + (4 / sizeof(float)));
                _Max[1] = *(_This + (12 / sizeof(float)));
                _Max[2] = *(_This + (20 / sizeof(float)));
                DVector3 max = _Max;
                return max;
            }

            set
            {
                *(_This + (4 / sizeof(float))) = *value._This;
                *(_This + (12 / sizeof(float))) = *(value._This + (4 / sizeof(float)));
                *(_This + (20 / sizeof(float))) = *(value._This + (8 / sizeof(float)));
            }
        }

        public unsafe float MinX
        {
            get
            {
                float result = *_This;
                return result;
            }

            set
            {
                *_This = value;
            }
        }

        public unsafe float MinY
        {
            get
            {
                // Float index 2, since minY sits between maxX and minZ in the interleaved layout.
                float result = *(_This + (8 / sizeof(float)));
                return result;
            }

            set
            {
                *(_This + (8 / sizeof(float))) = value;
            }
        }

        public unsafe float MinZ
        {
            get
            {
                float result = *(_This + (16 / sizeof(float)));
                return result;
            }

            set
            {
                *(_This + (16 / sizeof(float))) = value;
            }
        }

        public unsafe float MaxX
        {
            get
            {
                // Float index 1, right after minX.
                float result = *(_This + (4 / sizeof(float)));
                return result;
            }

            set
            {
                *(_This + (4 / sizeof(float))) = value;
            }
        }

        public unsafe float MaxY
        {
            get
            {
                float result = *(_This + (12 / sizeof(float)));
                return result;
            }

            set
            {
                *(_This + (12 / sizeof(float))) = value;
            }
        }

        public unsafe float MaxZ
        {
            get
            {
                float result = *(_This + (20 / sizeof(float)));
                return result;
            }

            set
            {
                *(_This + (20 / sizeof(float))) = value;
            }
        }

        /// <summary>
        /// Dispose() passes true and also drops the managed references. The false path only
        /// releases the native memory.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Wraps four floats. X, Y and Z use the first three, and the fourth only takes part in
    /// whole-buffer calls such as SetZero and SetValue.
    /// </summary>
    public class DVector3 : DIUnmanagedPointer, System.IDisposable
    {
        internal bool _Free;

        internal bool _Disposed;

        internal unsafe float* _This;

        internal unsafe void _SetPointer(float* instance, [MarshalAs(UnmanagedType.U1)] bool free)
        {
            _This = instance;
            _Free = free;
            _Disposed = false;
        }

        internal unsafe DVector3(float* instance)
        {
            // Wraps memory owned elsewhere. Dispose clears the pointer but does not delete that
            // memory.
            _SetPointer(instance, false);
        }

        /// <summary>
        /// Allocates four floats, cleared to zero; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DVector3()
        {
            _SetPointer(Module1.NewFloats(4), true);
        }

        /// <summary>
        /// Allocates four floats set to x, y, z and 0; this instance owns the memory and frees it on Dispose.
        /// </summary>
        public unsafe DVector3(float x, float y, float z)
        {
            _SetPointer(Module1.NewFloats(4), true);
            // Writes x, y and z into the first three floats. The fourth float stays 0 from
            // NewFloats.
            Set(x, y, z);
        }

        protected virtual void CollectManagedMemory()
        {
        }

        public virtual bool Disposed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool disposed = _Disposed;
                return disposed;
            }
        }

        private void ReleaseManaged()
        {
            if (!_Disposed)
            {
                CollectManagedMemory();
            }

            ReleaseUnmanaged();
        }

        private unsafe void ReleaseUnmanaged()
        {
            if (_Free && _This != null)
            {
                Module1.delete(_This);
            }

            _This = null;
            _Free = false;
            _Disposed = true;
        }

        public virtual unsafe System.IntPtr UnmanagedPointer
        {
            get
            {
                return new IntPtr(_This);
            }
        }

        /// <summary>
        /// Offsets 4 / sizeof(float) = 1 and 8 / sizeof(float) = 2 place y and z in the second and
        /// third floats.
        /// </summary>
        public unsafe void Set(float x, float y, float z)
        {
            *_This = x;
            *(_This + (4 / sizeof(float))) = y;
            *(_This + (8 / sizeof(float))) = z;
        }

        public unsafe float this[int index]
        {
            get
            {
                // Index n is read at byte offset n * 4, which is float n. For example, index 2
                // reads the same float as Z. The long cast keeps the multiplication from
                // overflowing int.
                float result = *(_This + (((long)index * 4) / sizeof(float)));
                return result;
            }

            set
            {
                *(_This + (((long)index * 4) / sizeof(float))) = value;
            }
        }

        public unsafe float X
        {
            get
            {
                float result = *_This;
                return result;
            }

            set
            {
                *_This = value;
            }
        }

        public unsafe float Y
        {
            get
            {
                float result = *(_This + (4 / sizeof(float)));
                return result;
            }

            set
            {
                *(_This + (4 / sizeof(float))) = value;
            }
        }

        public unsafe float Z
        {
            get
            {
                float result = *(_This + (8 / sizeof(float)));
                return result;
            }

            set
            {
                *(_This + (8 / sizeof(float))) = value;
            }
        }

        public unsafe void SetZero()
        {
            // Clears all four floats, not just X, Y and Z.
            Module1.dSetZero(_This, 4);
        }

        public unsafe void SetValue(float value)
        {
            // Fills all four floats with value.
            Module1.dSetValue(_This, 4, value);
        }

        public unsafe float Dot(DVector3 a, DVector3 b)
        {
            // Works on the first three floats of a and b only; this instance's own values are not
            // used.
            float num = Module1.dDot(a._This, b._This, (int)3);
            return num;
        }

        public unsafe void Scale(DVector3 d)
        {
            // Passes this vector and d to dVectorScale with a count of 3, so the fourth float is
            // not included.
            Module1.dVectorScale(_This, d._This, 3);
        }

        public override unsafe string ToString()
        {
            // Shows only the first three floats.
            string text = string.Format("X: {0} Y: {1} Z: {2}", *_This, *(_This + (4 / sizeof(float))), *(_This + (8 / sizeof(float))));
            return text;
        }

        /// <summary>
        /// Same dispose pattern as DAabb. CollectManagedMemory does nothing here, so both paths end
        /// in ReleaseUnmanaged.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseManaged();
            }
            else
            {
                ReleaseUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
