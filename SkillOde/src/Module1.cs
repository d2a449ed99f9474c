/*
 * Declares the managed entry points into the native ODE physics library, together with start-up
 * and exit state fields kept at fixed addresses. Every extern binds by name to an export of the
 * library named "ode", and every dReal is declared as float, so the library must be a
 * single-precision build for these signatures to match. Use follows ODE's own order: initialize
 * the library, create worlds, spaces, bodies, geoms and joints through the raw pointers returned,
 * step the world, then destroy the objects and close the library. Every pointer handed out is
 * owned by ODE and goes back only through its matching destroy call.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// FixedAddressValueType keeps a static value-type field at one address for as long as its
    /// application domain lives, so native code may hold a pointer to it while the garbage
    /// collector moves other objects. Every field in this block carries it.
    /// </summary>
    [FixedAddressValueType]
    internal static int initialized;

    /// <summary>
    /// This is a Progress.State rather than a bool, so start-up can tell "not started" from
    /// "in progress" from "done". A re-entrant call during start-up then shows up as in progress.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State initializedVtables;

    /// <summary>
    /// Static fields belong to one application domain, so each domain sees its own copy of this
    /// flag at its own fixed address.
    /// </summary>
    [FixedAddressValueType]
    internal static bool isDefaultDomain;

    /// <summary>
    /// Uses the same three-way Progress.State as initializedVtables, tracked separately here and in
    /// the two similar fields below, so each stage can be seen on its own as not started, running
    /// or finished.
    /// </summary>
    [FixedAddressValueType]
    internal static Progress.State initializedNative;

    [FixedAddressValueType]
    internal static int uninitialized;

    [FixedAddressValueType]
    internal static Progress.State initializedPerProcess;

    [FixedAddressValueType]
    internal static Progress.State initializedPerAppDomain;

    [FixedAddressValueType]
    internal static uint __exit_list_size_app_domain;

    /// <summary>
    /// Together with __onexitend_app_domain this bounds a run of parameterless function pointers
    /// (delegate*&lt;void&gt;); their difference in elements is the number of entries between them,
    /// for example 3 when end is begin + 3.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitbegin_app_domain;

    [FixedAddressValueType]
    internal unsafe static delegate*<void>* __onexitend_app_domain;

    /// <summary>
    /// An untyped native pointer, so whatever it refers to lives outside the managed heap and is
    /// not tracked or moved by the garbage collector.
    /// </summary>
    [FixedAddressValueType]
    internal unsafe static void* atExitLock;

    /// <summary>
    /// An int kept at a fixed address, so it can be changed in place with Interlocked operations or
    /// by native code through a pointer.
    /// </summary>
    [FixedAddressValueType]
    internal static int atExitRefCount;

    /// <summary>
    /// This import and __security_init_cookie leave SetLastError off, so the runtime does not save
    /// the native error code after them and Marshal.GetLastWin32Error still reports the code from
    /// an earlier call.
    /// </summary>
    [DllImport("ode", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _getFiberPtrId();

    /// <summary>
    /// SetLastError = true makes the runtime capture the native last-error value right after the
    /// call, so reading Marshal.GetLastWin32Error afterwards reflects this call and not later
    /// runtime activity. SuppressUnmanagedCodeSecurity drops the per-call security stack walk on
    /// .NET Framework; newer runtimes ignore it. In the C runtime, _amsg_exit reports runtime error
    /// p0 and ends the process, so it does not return.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _amsg_exit(int p0);

    /// <summary>
    /// In the C runtime this sets the process's buffer-overrun check value; it is expected to run
    /// once, before any function that checks that value has started.
    /// </summary>
    [DllImport("ode", CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void __security_init_cookie();

    /// <summary>
    /// The argument is in milliseconds, and 0 gives up the rest of the current time slice. This is
    /// the one import declared StdCall; on 32-bit x86 the convention decides who pops the arguments
    /// and must match the export, while on x64 and ARM64 the runtime treats both conventions alike.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.StdCall)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void Sleep(uint p0);

    /// <summary>
    /// With no CharSet given, p0 is marshalled as a narrow C string (ANSI on Windows, UTF-8
    /// elsewhere), not as UTF-16.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0, Exception p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowModuleLoadException(string p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void AppExitCallback();

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void ThrowNestedModuleLoadException(Exception p0, Exception p1);

    /// <summary>
    /// The EventHandler is marshalled as a native function pointer; the delegate must stay
    /// reachable from managed code for as long as native code may call it, or the garbage collector
    /// can collect it and leave the pointer dangling.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void RegisterModuleUninitializer(EventHandler p0);

    /// <summary>
    /// In the C runtime _cexit runs the registered exit routines and flushes streams but, unlike
    /// exit, returns to the caller instead of ending the process.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void _cexit();

    /// <summary>
    /// _encode_pointer and _decode_pointer are inverses: a pointer stored encoded must be decoded
    /// before it is called, and an encoded slot must be compared against _encoded_null rather than
    /// zero, because the encoded form of null is in general not zero.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encode_pointer(void* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _decode_pointer(void* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* _encoded_null();

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

    /// <summary>
    /// The @ prefix lets the C# keyword new serve as the method name, and EntryPoint binds it to
    /// the export named by the string. A block obtained here must be released through delete and
    /// not through Marshal.FreeHGlobal or any other allocator.
    /// </summary>
    [DllImport("ode", EntryPoint = "_Znwm", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void* @new(nuint p0);

    [DllImport("ode", EntryPoint = "_ZdlPv", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void delete(void* p0);

    /// <summary>
    /// The dBodyGet calls that return float* point into ODE's own body storage rather than into a
    /// copy: read through them, never free them, and do not keep them past the body's next change
    /// or its destruction. This one gives the torque accumulated since the last step, in world
    /// axes.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float* dBodyGetTorque(dxBody* p0);

    /// <summary>
    /// Returns the mode set by dBodySetFiniteRotationMode: 0 for the default infinitesimal rotation
    /// update, 1 for finite rotation.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dBodyGetFiniteRotationMode(dxBody* p0);

    /// <summary>
    /// Linear damping acts only while the body's linear speed is above this threshold; below it the
    /// velocity is left unchanged.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetLinearDampingThreshold(dxBody* p0, float p1);

    /// <summary>
    /// Auto-disable compares the body's angular speed with this value; the body is put to sleep
    /// only when both its linear and its angular speed stay below their thresholds for the required
    /// number of steps and the required time.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAutoDisableAngularThreshold(dxBody* p0, float p1);

    /// <summary>
    /// Overwrites the torque accumulator (world axes) instead of adding to it, so torques added
    /// earlier in the same step are lost; dBodyAddTorque adds to the accumulator instead.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetTorque(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Releases ODE's global data. Worlds, spaces, geoms and joint groups are expected to be
    /// destroyed before this call, and no ODE call may follow until the library is initialized
    /// again.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void dCloseODE();

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dBodyGetAutoDisableAngularThreshold(dxBody* p0);

    /// <summary>
    /// ODE copies the dMass into the body, so the caller's struct may be reused or freed once the
    /// call returns.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetMass(dxBody* p0, dMass* p1);

    /// <summary>
    /// Returns 1 when auto-disable is on for this body and 0 when it is off.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dBodyGetAutoDisableFlag(dxBody* p0);

    /// <summary>
    /// Adds a torque given in the body's own axes; ODE rotates it into world axes before adding it
    /// to the accumulator. As with every dBodyAdd call, the accumulated sum is cleared after each
    /// world step, so a steady torque must be added again before every step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyAddRelTorque(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Clamps the length of the angular velocity after each step; the rotation keeps its axis and
    /// only its speed is limited.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetMaxAngularSpeed(dxBody* p0, float p1);

    /// <summary>
    /// Copies the world's current damping settings into the body. A body takes these values from
    /// the world when it is created, and later changes to the world settings do not reach bodies
    /// that already exist.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetDampingDefaults(dxBody* p0);

    /// <summary>
    /// Returns nonzero when world gravity acts on the body; new bodies have gravity on.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dBodyGetGravityMode(dxBody* p0);

    /// <summary>
    /// The stepper skips a disabled body, but an enabled body joined to it through a joint wakes it
    /// again during the step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyDisable(dxBody* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAngularDampingThreshold(dxBody* p0, float p1);

    /// <summary>
    /// Writes the axis set by dBodySetFiniteRotationAxis into a caller buffer of at least four
    /// floats, following ODE's dVector3 layout.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyGetFiniteRotationAxis(dxBody* p0, float* p1);

    /// <summary>
    /// Rotates a vector from body axes into world axes without translating it and writes three
    /// floats to p4. For a body turned 90 degrees about z, the body x axis (1,0,0) comes out as
    /// (0,1,0).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyVectorToWorld(dxBody* p0, float p1, float p2, float p3, float* p4);

    /// <summary>
    /// Copies the 3x3 rotation into a dMatrix3 of 12 floats: three rows of four, where the fourth
    /// float in each row is padding. The element in row i and column j sits at p1[i*4 + j].
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyCopyRotation(dxBody* p0, float* p1);

    /// <summary>
    /// Returns nonzero on success; after a 0 result no other ODE call should follow. Each
    /// successful call is matched by one dCloseODE, and passing 0 for the flags behaves like
    /// dInitODE.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int dInitODE2(uint p0);

    /// <summary>
    /// Maps a point given in body coordinates to world coordinates, applying both rotation and
    /// translation. For an unrotated body at (5,0,0), body point (1,0,0) becomes (6,0,0);
    /// dBodyGetPosRelPoint does the reverse.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyGetRelPointPos(dxBody* p0, float p1, float p2, float p3, float* p4);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dBodyGetAngularDampingThreshold(dxBody* p0);

    /// <summary>
    /// Replaces the body's linear velocity, given in world axes and units per second.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetLinearVel(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Creates an empty world with zero gravity. The pointer is released with dWorldDestroy, and
    /// bodies and joints belong to the world they were created in.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxWorld* dWorldCreate();

    /// <summary>
    /// Adds a force p1..p3 in world axes at a point p4..p6 given in body coordinates. Besides the
    /// force itself this adds the torque r x F, where r runs from the body origin to that point:
    /// for an unrotated body, force (0,10,0) at body point (1,0,0) adds torque (0,0,10).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyAddForceAtRelPos(dxBody* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    /// <summary>
    /// p1 is a quaternion of four floats in w, x, y, z order; ODE normalizes it and recomputes the
    /// body's rotation matrix from it.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetQuaternion(dxBody* p0, float* p1);

    /// <summary>
    /// Returns ODE's class number for the geom (sphere, box, ray and so on), the same numbering
    /// that dGeomTriMeshEnableTC takes as its class argument.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dGeomGetClass(dxGeom* p0);

    /// <summary>
    /// p1 runs from 0 to dBodyGetNumJoints minus 1. The order changes as joints are attached and
    /// detached, so an index is good only until the next such change.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dBodyGetJoint(dxBody* p0, int p1);

    /// <summary>
    /// With mode 1 the rotation update uses the axis from dBodySetFiniteRotationAxis: a zero axis
    /// gives a full finite rotation, while a non-zero axis splits the update into a finite part
    /// about that axis and an infinitesimal remainder. This helps fast-spinning bodies such as
    /// wheels.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetFiniteRotationMode(dxBody* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float* dBodyGetLinearVel(dxBody* p0);

    /// <summary>
    /// Creates a body in the given world at the origin with identity rotation, zero velocity and a
    /// default mass; its damping and auto-disable settings are copied from the world at this
    /// moment.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxBody* dBodyCreate(dxWorld* p0);

    /// <summary>
    /// Copies the body's mass, centre and inertia out into the caller's dMass.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyGetMass(dxBody* p0, dMass* p1);

    /// <summary>
    /// ODE calls p1 with the body after each step that moves it (enabled bodies); null stops
    /// the calls.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetMovedCallback(dxBody* p0, delegate* unmanaged[Cdecl]<dxBody*, void> p1);

    /// <summary>
    /// Replaces the force accumulator with the given world-axis force, discarding anything added
    /// earlier in this step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetForce(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Adds a world-axis force at the body origin, so it produces no torque. Forces from several
    /// calls sum, and the sum is cleared after each step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyAddForce(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Velocities are averaged over this many recent samples before they are compared with the
    /// auto-disable thresholds; larger counts smooth out brief spikes.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dBodyGetAutoDisableAverageSamplesCount(dxBody* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dBodyGetLinearDampingThreshold(dxBody* p0);

    /// <summary>
    /// Maps a world point into body coordinates, the inverse of dBodyGetRelPointPos. For an
    /// unrotated body at (5,0,0), world point (6,0,0) becomes (1,0,0).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyGetPosRelPoint(dxBody* p0, float p1, float p2, float p3, float* p4);

    /// <summary>
    /// Counts every joint attached to the body, contact joints included.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dBodyGetNumJoints(dxBody* p0);

    /// <summary>
    /// The body must stay below both thresholds for at least this many steps, and for the
    /// auto-disable time as well, before it is disabled.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dBodyGetAutoDisableSteps(dxBody* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAutoDisableLinearThreshold(dxBody* p0, float p1);

    /// <summary>
    /// Copies three floats of the position into the caller's buffer, unlike dBodyGetPosition, which
    /// hands back ODE's own storage.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyCopyPosition(dxBody* p0, float* p1);

    /// <summary>
    /// Points into ODE's own storage for the force accumulated so far this step, in world axes; ODE
    /// clears it after each step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float* dBodyGetForce(dxBody* p0);

    /// <summary>
    /// Like dBodyAddForceAtRelPos, but the point p4..p6 is given in world coordinates; the torque
    /// added is (point - body position) x force.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyAddForceAtPos(dxBody* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    /// <summary>
    /// Destroys the body. Joints attached to it are detached but not freed, so they remain until
    /// destroyed separately. Geoms attached to it are detached and keep their last pose.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyDestroy(dxBody* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAutoDisableAverageSamplesCount(dxBody* p0, uint p1);

    /// <summary>
    /// Returns nonzero while the body takes part in stepping; auto-disable or dBodyDisable sets
    /// this to 0.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dBodyIsEnabled(dxBody* p0);

    /// <summary>
    /// Each step scales the linear velocity by (1 - damping) while the speed is above the linear
    /// damping threshold. With damping 0.01, a speed of 10 becomes 9.9 after one step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetLinearDamping(dxBody* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAutoDisableSteps(dxBody* p0, int p1);

    /// <summary>
    /// Resets the body's auto-disable flag, thresholds, step count, time and sample count to the
    /// world's current values.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAutoDisableDefaults(dxBody* p0);

    /// <summary>
    /// Sets the mass, centre and inertia all to zero. A zero mass is not valid for dBodySetMass; it
    /// is the starting point for summing parts with dMassAdd.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetZero(dMass* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetFiniteRotationAxis(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Works like linear damping: each step scales the angular velocity by (1 - damping) while it
    /// is above the angular damping threshold.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAngularDamping(dxBody* p0, float p1);

    /// <summary>
    /// p1 is a dMatrix3 of 12 floats, three rows padded to four; ODE also recomputes the body's
    /// quaternion from it.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetRotation(dxBody* p0, float* p1);

    /// <summary>
    /// The inverse of dBodyVectorToWorld: rotates a world vector into body axes without translating
    /// it.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyVectorFromWorld(dxBody* p0, float p1, float p2, float p3, float* p4);

    /// <summary>
    /// Computes A = B * C, where B is p3 x p4, C is p4 x p5, and A, written to p0, is p3 x p5. Rows
    /// longer than 1 are padded to a multiple of four floats, so with p4 = 3 each row of B takes 4
    /// floats and with p4 = 5 it takes 8.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMultiply0(float* p0, float* p1, float* p2, int p3, int p4, int p5);

    /// <summary>
    /// Prepares ODE's per-thread data for the calling thread, with p0 selecting which data to
    /// prepare, and returns nonzero on success. It follows dInitODE2 and is called on each thread
    /// that will use ODE.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int dAllocateODEDataForThread(uint p0);

    /// <summary>
    /// This frees the calling thread's ODE data; ODE allows it only after dInitODE2 with
    /// dInitFlagManualThreadCleanup and before dCloseODE.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void dCleanupODEAllDataForThread();

    /// <summary>
    /// Points into ODE's own storage for the angular velocity in world axes, in radians per second
    /// about each axis.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float* dBodyGetAngularVel(dxBody* p0);

    /// <summary>
    /// The time, in simulated seconds, that the body must stay below the thresholds before it is
    /// disabled; each step subtracts its own step size from this time.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dBodyGetAutoDisableTime(dxBody* p0);

    /// <summary>
    /// Starts a walk over the geoms attached to the body; continue with dBodyGetNextGeom on the
    /// previous geom until it returns null. Returns null at once when the body has no geoms.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dBodyGetFirstGeom(dxBody* p0);

    /// <summary>
    /// Computes A = B^T * C, with B stored as p4 x p3, C as p4 x p5 and A as p3 x p5, using the
    /// same row padding as dMultiply0.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMultiply1(float* p0, float* p1, float* p2, int p3, int p4, int p5);

    /// <summary>
    /// This computes A = B * C^T, with the same row padding as dMultiply0.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMultiply2(float* p0, float* p1, float* p2, int p3, int p4, int p5);

    /// <summary>
    /// ODE's error, debug and message reports: printf-style, passed to the handlers set with
    /// dSetErrorHandler, dSetDebugHandler and dSetMessageHandler. dError and dDebug end the process
    /// after the handler returns.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dError(int p0, sbyte* p1, int p2);

    /// <summary>
    /// p0 is an error number, p1 a printf-style format and p2 the single int that the format
    /// consumes.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dDebug(int p0, sbyte* p1, int p2);

    /// <summary>
    /// Unlike dError and dDebug, this lets the process carry on after the message handler returns.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMessage(int p0, sbyte* p1, int p2);

    /// <summary>
    /// A null pointer restores ODE's own printing of the reports.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSetErrorHandler(delegate* unmanaged[Cdecl]<int, sbyte*, sbyte*, void> p0);

    /// <summary>
    /// Uses the same handler shape as dSetErrorHandler: error number, format, and the native
    /// argument list for that format. The function pointer must come from an UnmanagedCallersOnly
    /// method with the Cdecl convention.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSetDebugHandler(delegate* unmanaged[Cdecl]<int, sbyte*, sbyte*, void> p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSetMessageHandler(delegate* unmanaged[Cdecl]<int, sbyte*, sbyte*, void> p0);

    /// <summary>
    /// Writes the orientation as four floats, w first, into the caller's buffer.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyCopyQuaternion(dxBody* p0, float* p1);

    /// <summary>
    /// Equivalent to dInitODE2 with no flags set.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void dInitODE();

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dBodyGetAutoDisableLinearThreshold(dxBody* p0);

    /// <summary>
    /// Applies a force p1..p3 given in body axes at a world point p4..p6.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyAddRelForceAtPos(dxBody* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    /// <summary>
    /// Both the force and the point are in body coordinates; ODE rotates the force into world axes
    /// and adds the matching torque.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyAddRelForceAtRelPos(dxBody* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    /// <summary>
    /// Adds a torque in world axes to the accumulator, which is cleared after each step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyAddTorque(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Sets linear damping (p1) and angular damping (p2) together, with the same meaning as the two
    /// single setters.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetDamping(dxBody* p0, float p1, float p2);

    /// <summary>
    /// Writes the world velocity of a point given in body coordinates, v + w x r. For an unrotated
    /// body spinning at (0,0,1) rad/s with no linear velocity, body point (1,0,0) moves at (0,1,0).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyGetRelPointVel(dxBody* p0, float p1, float p2, float p3, float* p4);

    /// <summary>
    /// Returns null after the last geom attached to the body, which ends the walk; p0 must be
    /// attached to a body.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dBodyGetNextGeom(dxGeom* p0);

    /// <summary>
    /// Wakes the body and restarts its auto-disable step and time counters, so it is not put back
    /// to sleep on the very next step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyEnable(dxBody* p0);

    /// <summary>
    /// Moves the body directly without changing its velocity; geoms attached to it follow.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetPosition(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Applies a force given in body axes at the body origin, so it produces no torque.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyAddRelForce(dxBody* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dBodyGetLinearDamping(dxBody* p0);

    /// <summary>
    /// Points into ODE's own storage for the position; the three floats change on the next step or
    /// set, so copy them if they must be kept.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float* dBodyGetPosition(dxBody* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAngularVel(dxBody* p0, float p1, float p2, float p3);

    /// <summary>
    /// Returns the clamp set by dBodySetMaxAngularSpeed; a body never given one keeps the world's
    /// value from its creation.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dBodyGetMaxAngularSpeed(dxBody* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAutoDisableTime(dxBody* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dBodyGetAngularDamping(dxBody* p0);

    /// <summary>
    /// A nonzero p1 lets world gravity act on the body; 0 turns gravity off for this body alone.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetGravityMode(dxBody* p0, int p1);

    /// <summary>
    /// A nonzero p1 turns auto-disable on for this body only, overriding the world default it
    /// received at creation.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodySetAutoDisableFlag(dxBody* p0, int p1);

    /// <summary>
    /// Writes the world velocity of a point given in world coordinates, v + w x (point - position).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dBodyGetPointVel(dxBody* p0, float p1, float p2, float p3, float* p4);

    /// <summary>
    /// Reads back the two levels set by dHashSpaceSetLevels into p1 (minimum) and p2 (maximum).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dHashSpaceGetLevels(dxSpace* p0, int* p1, int* p2);

    /// <summary>
    /// Cells in the hash space have edge lengths of 2^level for every level from p1 up to p2, and
    /// each geom goes into the level whose cells fit its bounding box. With -3 and 10 the cell
    /// sizes range from 0.125 to 1024 units.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dHashSpaceSetLevels(dxSpace* p0, int p1, int p2);

    /// <summary>
    /// Creates a hash space inside p0, or at top level when p0 is null; it is released with
    /// dSpaceDestroy.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxSpace* dHashSpaceCreate(dxSpace* p0);

    /// <summary>
    /// Sets a solid sphere's mass from its total mass p1 and radius p2, ignoring density;
    /// dMassSetSphere takes a density instead.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetSphereTotal(dMass* p0, float p1, float p2);

    /// <summary>
    /// p2 picks the capsule's long axis: 1 for x, 2 for y, 3 for z. p3 is the radius and p4 the
    /// length of the straight part, without the caps.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetCapsuleTotal(dMass* p0, float p1, int p2, float p3, float p4);

    /// <summary>
    /// Uses the same axis numbering as the capsule setters, with p3 the radius and p4 the full
    /// length.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetCylinderTotal(dMass* p0, float p1, int p2, float p3, float p4);

    /// <summary>
    /// Sets the mass p1, the centre (p2, p3, p4), the diagonal inertia elements I11, I22, I33, and
    /// then the off-diagonal elements I12, I13, I23, which are mirrored so the matrix stays
    /// symmetric.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetParameters(dMass* p0, float p1, float p2, float p3, float p4, float p5, float p6, float p7, float p8, float p9, float p10);

    /// <summary>
    /// Adds p1 into p0: masses sum, the centre becomes the mass-weighted average, and the inertias
    /// combine. A mass of 1 at (0,0,0) plus a mass of 3 at (4,0,0) gives a mass of 4 centred at
    /// (3,0,0).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassAdd(dMass* p0, dMass* p1);

    /// <summary>
    /// Computes the mass from the mesh's volume at density p1. The mesh must be closed and
    /// consistently wound, or the volume and inertia come out wrong.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetTrimesh(dMass* p0, float p1, dxGeom* p2);

    /// <summary>
    /// Density-based capsule mass; the arguments match dMassSetCapsuleTotal except that p1 is a
    /// density.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetCapsule(dMass* p0, float p1, int p2, float p3, float p4);

    /// <summary>
    /// Shifts the mass by (p1, p2, p3), moving its centre and adjusting the inertia by the
    /// parallel-axis rule.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassTranslate(dMass* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetCylinder(dMass* p0, float p1, int p2, float p3, float p4);

    /// <summary>
    /// A box of total mass p1 with full side lengths p2, p3, p4 along x, y, z.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetBoxTotal(dMass* p0, float p1, float p2, float p3, float p4);

    /// <summary>
    /// Scales mass and inertia together so the total becomes p1; doubling the mass doubles every
    /// inertia element and leaves the centre where it was.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassAdjust(dMass* p0, float p1);

    /// <summary>
    /// A box from density p1 and full side lengths p2..p4: a 1 x 2 x 3 box at density 2 gets mass
    /// 12.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetBox(dMass* p0, float p1, float p2, float p3, float p4);

    /// <summary>
    /// A sphere from density p1 and radius p2, with mass equal to density times (4/3) pi r^3.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetSphere(dMass* p0, float p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassSetTrimeshTotal(dMass* p0, float p1, dxGeom* p2);

    /// <summary>
    /// Returns 1 when the mass is positive and the inertia is valid for it, otherwise 0; it is a
    /// useful check before dBodySetMass when the values come from outside.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dMassCheck(dMass* p0);

    /// <summary>
    /// Rotates the centre and inertia by the 3x3 matrix p1, given as a 12-float dMatrix3.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMassRotate(dMass* p0, float* p1);

    /// <summary>
    /// Builds a rotation whose x axis points along (p1, p2, p3) and whose y axis lies along (p4,
    /// p5, p6) made perpendicular to x, with z their cross product. The second vector must not be
    /// parallel to the first.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dRFrom2Axes(float* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    /// <summary>
    /// Fills the dMatrix3 p0 from the quaternion p1, given as w, x, y, z.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dRfromQ(float* p0, float* p1);

    /// <summary>
    /// A rotation of p4 radians about the axis (p1, p2, p3); the axis is normalized first, so it
    /// need not have unit length.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dRFromAxisAndAngle(float* p0, float p1, float p2, float p3, float p4);

    /// <summary>
    /// Builds a rotation whose z axis points along (p1, p2, p3); ODE chooses the x and y axes.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dRFromZAxis(float* p0, float p1, float p2, float p3);

    /// <summary>
    /// Sets p0 to the 3x3 identity in padded layout, 12 floats.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dRSetIdentity(float* p0);

    /// <summary>
    /// Sets the first p1 floats of p0 to p2; dSetZero is the case p2 = 0.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSetValue(float* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dRFromEulerAngles(float* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSetZero(float* p0, int p1);

    /// <summary>
    /// Solves L x = b in place, where L is lower triangular with ones on its diagonal (as left by
    /// dFactorLDLT), n is p2 and the row stride is p3 floats; b in p1 is overwritten by x.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSolveL1(float* p0, float* p1, int p2, int p3);

    /// <summary>
    /// Inverts the positive-definite n x n matrix p0 into p1. Returns 1 on success and 0 when the
    /// matrix is not positive definite, in which case p1 holds no usable result.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dInvertPDMatrix(float* p0, float* p1, int p2);

    /// <summary>
    /// Solves A x = b using the factor that dFactorCholesky left in p0; b in p1 is replaced by x.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSolveCholesky(float* p0, float* p1, int p2);

    /// <summary>
    /// Factors A = L L^T in place, with L lower triangular. Returns 1 on success and 0 when A is
    /// not positive definite; rows use the dMultiply0 padding.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dFactorCholesky(float* p0, int p1);

    /// <summary>
    /// Like dSolveL1, but with L transposed.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSolveL1T(float* p0, float* p1, int p2, int p3);

    /// <summary>
    /// Returns 1 when the padded n x n matrix is positive definite and 0 otherwise.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dIsPositiveDefinite(float* p0, int p1);

    /// <summary>
    /// Factors A = L D L^T in place with row stride p3; p1 receives the reciprocals of D's
    /// diagonal, so a diagonal value of 2 is stored as 0.5.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dFactorLDLT(float* p0, float* p1, int p2, int p3);

    /// <summary>
    /// p1 and p2 give the centre and extents of the root block as vectors, and p3 is the number of
    /// subdivision levels.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxSpace* dQuadTreeSpaceCreate(dxSpace* p0, float* p1, float* p2, int p3);

    /// <summary>
    /// A quaternion for p4 radians about (p1, p2, p3). Half the angle goes into the result, so 180
    /// degrees about z gives (0, 0, 0, 1) in w, x, y, z order.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dQFromAxisAndAngle(float* p0, float p1, float p2, float p3, float p4);

    /// <summary>
    /// Sets p0 = p1 * p2, which applies p2's rotation first and then p1's. The numbered variants
    /// conjugate operands: dQMultiply1 uses p1' * p2, dQMultiply2 uses p1 * p2', and dQMultiply3
    /// uses p1' * p2'.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dQMultiply0(float* p0, float* p1, float* p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dQMultiply1(float* p0, float* p1, float* p2);

    /// <summary>
    /// A quaternion from a rotation matrix, the reverse of dRfromQ.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dQfromR(float* p0, float* p1);

    /// <summary>
    /// Writes into p0 the time derivative of quaternion p2 for angular velocity p1: dq = 0.5 * (0,
    /// w) * q.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dDQfromW(float* p0, float* p1, float* p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dQMultiply3(float* p0, float* p1, float* p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dQMultiply2(float* p0, float* p1, float* p2);

    /// <summary>
    /// Sets (1, 0, 0, 0), w first.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dQSetIdentity(float* p0);

    /// <summary>
    /// A self-test of ODE's random number generator; returns nonzero when the generator produces
    /// its expected values.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int dTestRand();

    /// <summary>
    /// A float in the range 0 to 1 from ODE's own generator, which shares its state with dRand and
    /// dRandInt and not with System.Random.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern float dRandReal();

    /// <summary>
    /// Fills a padded p1 x p2 matrix with values in the range -p3 to p3.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMakeRandomMatrix(float* p0, int p1, int p2, float p3);

    /// <summary>
    /// The next value from ODE's own generator. The sequence is fixed by the seed, so calling
    /// dRandSetSeed with a value saved from dRandGetSeed replays it.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern nuint dRand();

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern void dRandSetSeed(nuint p0);

    /// <summary>
    /// The largest absolute element difference between the padded p2 x p3 matrices p0 and p1.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dMaxDifference(float* p0, float* p1, int p2, int p3);

    /// <summary>
    /// An integer from 0 to p0 - 1 drawn from ODE's generator; p0 must be positive.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern int dRandInt(int p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern nuint dRandGetSeed();

    /// <summary>
    /// The same comparison, limited to the lower triangle of two padded n x n matrices.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dMaxDifferenceLowerTriangle(float* p0, float* p1, int p2);

    /// <summary>
    /// Fills p1 floats with values in the range -p2 to p2 from ODE's generator.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dMakeRandomVector(float* p0, int p1, float p2);

    /// <summary>
    /// Zeros the strict upper triangle of a padded n x n matrix.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dClearUpperTriangle(float* p0, int p1);

    /// <summary>
    /// A simple space tests every pair of its geoms, so cost grows with the square of their count:
    /// 100 geoms give 4950 pairs.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxSpace* dSimpleSpaceCreate(dxSpace* p0);

    /// <summary>
    /// With cleanup on, destroying a space also destroys every geom in it; with cleanup off the
    /// geoms are only removed and remain alive.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSpaceDestroy(dxSpace* p0);

    /// <summary>
    /// Writes six floats to p1: minimum x, maximum x, minimum y, maximum y, minimum z, maximum z.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomGetAABB(dxGeom* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSpaceSetSublevel(dxSpace* p0, int p1);

    /// <summary>
    /// A geom may belong to only one space at a time, so it has to be removed from its old space
    /// first.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSpaceAdd(dxSpace* p0, dxGeom* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dSpaceGetClass(dxSpace* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dSpaceGetSublevel(dxSpace* p0);

    /// <summary>
    /// Returns 1 when the geom is directly in this space and 0 otherwise.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dSpaceQuery(dxSpace* p0, dxGeom* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dSpaceGetCleanup(dxSpace* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSpaceClean(dxSpace* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSpaceRemove(dxSpace* p0, dxGeom* p1);

    /// <summary>
    /// A nonzero p1 makes dSpaceDestroy destroy the member geoms; with 0 they remain alive and the
    /// caller must destroy them.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSpaceSetCleanup(dxSpace* p0, int p1);

    /// <summary>
    /// p1 runs from 0 to dSpaceGetNumGeoms minus 1. Adding or removing geoms changes the indices,
    /// so an index should not be held across such a change.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dSpaceGetGeom(dxSpace* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dSpaceGetNumGeoms(dxSpace* p0);

    /// <summary>
    /// Creates a sweep-and-prune space; p1 encodes which axes it sorts along and in which order.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxSpace* dSweepAndPruneSpaceCreate(dxSpace* p0, int p1);

    /// <summary>
    /// Writes an unbounded box into p1, for geoms such as planes that have no finite extent.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dInfiniteAABB(dxGeom* p0, float* p1);

    /// <summary>
    /// Tests two oriented boxes: p0 and p3 are their centres, p1 and p4 their 3x3 rotations, and p2
    /// and p5 their full side lengths. Returns 1 when they overlap.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dBoxTouchesBox(float* p0, float* p1, float* p2, float* p3, float* p4, float* p5);

    /// <summary>
    /// Finds the closest points between segment p0-p1 and segment p2-p3, writing the point on the
    /// first segment to p4 and the point on the second to p5.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dClosestLineSegmentPoints(float* p0, float* p1, float* p2, float* p3, float* p4, float* p5);

    /// <summary>
    /// The dot product of the first p2 floats of p0 and p1: (1,2,3) with (4,5,6) gives 32.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dDot(float* p0, float* p1, int p2);

    /// <summary>
    /// Multiplies each of the p2 floats of p0 by the matching float of p1.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dVectorScale(float* p0, float* p1, int p2);

    /// <summary>
    /// Sets the linear damping threshold given to bodies created after this call; existing bodies
    /// keep their own values.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetLinearDampingThreshold(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetLinearDamping(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetContactSurfaceLayer(dxWorld* p0);

    /// <summary>
    /// Global constraint force mixing: 0 makes constraints hard, while larger values let them give
    /// a little and make the solver more stable.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetCFM(dxWorld* p0, float p1);

    /// <summary>
    /// Sets how many iterations dWorldQuickStep runs per step; more iterations give stiffer, more
    /// accurate joints at a higher cost.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetQuickStepNumIterations(dxWorld* p0, int p1);

    /// <summary>
    /// Writes the gravity vector into p1.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldGetGravity(dxWorld* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetDamping(dxWorld* p0, float p1, float p2);

    /// <summary>
    /// Steps the world by p1 seconds with the full solver. Its cost grows roughly with the cube of
    /// the constraint count in each group of connected bodies, which is why dWorldQuickStep suits
    /// large scenes. Keeping the step size constant between calls gives steadier results.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldStep(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dWorldGetQuickStepNumIterations(dxWorld* p0);

    /// <summary>
    /// Sets the auto-disable flag given to bodies created after this call.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAutoDisableFlag(dxWorld* p0, int p1);

    /// <summary>
    /// Gravity is applied on each step to every body whose gravity mode is on; for a world with z
    /// pointing up this would be (0, 0, -9.81).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetGravity(dxWorld* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dWorldGetAutoDisableSteps(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dWorldGetAutoDisableFlag(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAutoDisableAverageSamplesCount(dxWorld* p0, uint p1);

    /// <summary>
    /// The error reduction parameter: the fraction of joint error corrected in each step, from 0
    /// (none) to 1 (all at once).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetERP(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetAutoDisableLinearThreshold(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetMaxAngularSpeed(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetQuickStepW(dxWorld* p0);

    /// <summary>
    /// Writes into p5 the force that, applied for one step of p1 seconds, gives the impulse (p2,
    /// p3, p4), so force = impulse / step. An impulse of (0, 2, 0) over 0.01 s gives (0, 200, 0).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldImpulseToForce(dxWorld* p0, float p1, float p2, float p3, float p4, float* p5);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetMaxAngularSpeed(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAngularDamping(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetContactMaxCorrectingVel(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetLinearDampingThreshold(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldStepFast1(dxWorld* p0, float p1, int p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAutoDisableSteps(dxWorld* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetAngularDamping(dxWorld* p0);

    /// <summary>
    /// The depth to which contacts may sink before ODE pushes back; a small positive layer stops
    /// resting contacts from jittering in and out.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetContactSurfaceLayer(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetAutoDisableTime(dxWorld* p0);

    /// <summary>
    /// Caps the velocity that contacts may give to separate bodies; a lower value stops deep
    /// overlaps from launching objects apart.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetContactMaxCorrectingVel(dxWorld* p0, float p1);

    /// <summary>
    /// Destroys the world together with all its bodies and every joint that is not in a joint
    /// group. Joints in a group are only deactivated and are freed with dJointGroupEmpty or
    /// dJointGroupDestroy.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldDestroy(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAngularDampingThreshold(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetAngularDampingThreshold(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetAutoDisableAngularThreshold(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dWorldGetAutoDisableAverageSamplesCount(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAutoDisableAngularThreshold(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetLinearDamping(dxWorld* p0, float p1);

    /// <summary>
    /// Steps the world by p1 seconds with the iterative solver, running the count set by
    /// dWorldSetQuickStepNumIterations; it is faster than dWorldStep on large scenes but less
    /// exact.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldQuickStep(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dWorldGetCFM(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAutoDisableLinearThreshold(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dWorldGetAutoEnableDepthSF1(dxWorld* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAutoEnableDepthSF1(dxWorld* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetERP(dxWorld* p0, float p1);

    /// <summary>
    /// Sets the over-relaxation factor used by the iterative solver in dWorldQuickStep.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetQuickStepW(dxWorld* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dWorldSetAutoDisableTime(dxWorld* p0, float p1);

    /// <summary>
    /// A box geom with full side lengths p1, p2, p3, centred on its position; a null p0 leaves it
    /// outside any space.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateBox(dxSpace* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomBoxGetLengths(dxGeom* p0, float* p1);

    /// <summary>
    /// Gives the depth of a point in the box: positive inside, 0 on the surface, negative outside.
    /// For a unit cube at the origin, (0,0,0) gives 0.5 and (1,0,0) gives -0.5.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dGeomBoxPointDepth(dxGeom* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomBoxSetLengths(dxGeom* p0, float p1, float p2, float p3);

    /// <summary>
    /// Follows the same sign rule as the box. For a capsule of radius 1, a point 0.25 from the axis
    /// beside the straight part has depth 0.75.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dGeomCapsulePointDepth(dxGeom* p0, float p1, float p2, float p3);

    /// <summary>
    /// A capsule with radius p1 and straight length p2 along its local z axis, so its total length
    /// is p2 + 2 * p1.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateCapsule(dxSpace* p0, float p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomCapsuleSetParams(dxGeom* p0, float p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomCapsuleGetParams(dxGeom* p0, float* p1, float* p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomCylinderGetParams(dxGeom* p0, float* p1, float* p2);

    /// <summary>
    /// A cylinder with radius p1 and length p2 along its local z axis.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateCylinder(dxSpace* p0, float p1, float p2);

    /// <summary>
    /// p1 holds p2 planes (a, b, c, d each), p3 holds p4 points (x, y, z each), and p5 holds, for
    /// each plane, its vertex count and then its point indices. The geom keeps the three pointers
    /// without copying, so the arrays must outlive it.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateConvex(dxSpace* p0, float* p1, uint p2, float* p3, uint p4, uint* p5);

    /// <summary>
    /// This creates a triangle mesh over the data, with the per-triangle, array and ray callbacks
    /// (any may be null).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateTriMesh(dxSpace* p0, dxTriMeshData* p1, void* p2, void* p3, void* p4);

    /// <summary>
    /// p1 is called with the mesh, the other geom and each triangle they may touch; a 0 result
    /// drops that triangle. Null removes the callback.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshSetCallback(dxGeom* p0, delegate* unmanaged[Cdecl]<dxGeom*, dxGeom*, int, int> p1);

    /// <summary>
    /// p1 is called once per collision with the indices and count of the triangles found.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshSetArrayCallback(dxGeom* p0, delegate* unmanaged[Cdecl]<dxGeom*, dxGeom*, int*, int, void> p1);

    /// <summary>
    /// p1 is called with the mesh, the ray, the triangle hit and the hit's u, v; a 0 result
    /// ignores that hit.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshSetRayCallback(dxGeom* p0, delegate* unmanaged[Cdecl]<dxGeom*, dxGeom*, int, float, float, int> p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomCylinderSetParams(dxGeom* p0, float p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomCopyRotation(dxGeom* p0, float* p1);

    /// <summary>
    /// Returns the collide mask; see dGeomSetCollideBits.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe nuint dGeomGetCollideBits(dxGeom* p0);

    /// <summary>
    /// Destroys the geom and removes it from its space; a geom attached to a body is detached
    /// first.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomDestroy(dxGeom* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomCopyOffsetPosition(dxGeom* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomGetOffsetQuaternion(dxGeom* p0, float* p1);

    /// <summary>
    /// Sets the offset from a rotation given in world space, which ODE converts into a rotation
    /// relative to the body; the geom must be attached to a body.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetOffsetWorldRotation(dxGeom* p0, float* p1);

    /// <summary>
    /// Sets the offset rotation relative to the body; the geom must be attached to a body, and the
    /// call creates an offset if there is none yet.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetOffsetRotation(dxGeom* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomCopyPosition(dxGeom* p0, float* p1);

    /// <summary>
    /// Writes the orientation into p1 as w, x, y, z.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomGetQuaternion(dxGeom* p0, float* p1);

    /// <summary>
    /// Generates contacts between two geoms into p3 and returns how many were written. The lower 16
    /// bits of p2 give the maximum, which must be at least 1, and p4 is the byte stride between
    /// entries, so contacts can be written straight into a dContact array by setting p4 to the size
    /// of dContact. Entries then land at p3, p3 + p4 bytes, and so on.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dCollide(dxGeom* p0, dxGeom* p1, int p2, dContactGeom* p3, int p4);

    /// <summary>
    /// p2 is called with p1 for each pair of geoms in the space that may touch; spaces inside the
    /// space are passed to it as geoms.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dSpaceCollide(dxSpace* p0, void* p1, delegate* unmanaged[Cdecl]<void*, dxGeom*, dxGeom*, void> p2);

    /// <summary>
    /// Category bits say what the geom is, while dGeomSetCollideBits says what it collides with.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe nuint dGeomGetCategoryBits(dxGeom* p0);

    /// <summary>
    /// Re-enables a geom disabled with dGeomDisable, so spaces include it in collision again.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomEnable(dxGeom* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dGeomIsOffset(dxGeom* p0);

    /// <summary>
    /// Removes the offset; the geom then takes the body's own position and rotation.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomClearOffset(dxGeom* p0);

    /// <summary>
    /// A disabled geom stays in its space but is skipped when the space collides.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomDisable(dxGeom* p0);

    /// <summary>
    /// On a geom attached to a body this rotates the body as well.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetRotation(dxGeom* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetQuaternion(dxGeom* p0, float* p1);

    /// <summary>
    /// A pair is tested only when A's category bits overlap B's collide bits, or B's category bits
    /// overlap A's collide bits. If A has category 1 and collide 2 and B has category 2 and collide
    /// 0, then 1 &amp; 0 is 0 but 2 &amp; 2 is 2, so the pair is tested.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetCollideBits(dxGeom* p0, nuint p1);

    /// <summary>
    /// An offset from the body's origin in body axes; the geom must be attached to a body.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetOffsetPosition(dxGeom* p0, float p1, float p2, float p3);

    /// <summary>
    /// An offset given as a world position, which ODE converts into body coordinates using the
    /// body's current pose.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetOffsetWorldPosition(dxGeom* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dGeomIsEnabled(dxGeom* p0);

    /// <summary>
    /// On a geom attached to a body this moves the body as well; a plane has no position and cannot
    /// take one.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetPosition(dxGeom* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomCopyOffsetRotation(dxGeom* p0, float* p1);

    /// <summary>
    /// Attaches the geom so it follows the body's pose; null detaches it and leaves it where it
    /// last was.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetBody(dxGeom* p0, dxBody* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetOffsetQuaternion(dxGeom* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetOffsetWorldQuaternion(dxGeom* p0, float* p1);

    /// <summary>
    /// Sets the category bits as a mask; new geoms have every bit set in both masks, so they
    /// collide with everything.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSetCategoryBits(dxGeom* p0, nuint p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float* dGeomGetPosition(dxGeom* p0);

    /// <summary>
    /// Creates empty height data. It must be filled by one of the Build calls before a heightfield
    /// uses it, and destroyed with dGeomHeightfieldDataDestroy only after every heightfield using
    /// it is gone.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxHeightfieldData* dGeomHeightfieldDataCreate();

    /// <summary>
    /// Gives the lowest and highest heights the data may contain; ODE uses them for the
    /// heightfield's bounding box.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomHeightfieldDataSetBounds(dxHeightfieldData* p0, float p1, float p2);

    /// <summary>
    /// A nonzero p2 makes the heightfield placeable, so it can be moved and rotated; 0 keeps it
    /// fixed. Heights rise along the local y axis.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateHeightfield(dxSpace* p0, dxHeightfieldData* p1, int p2);

    /// <summary>
    /// p1 holds p5 x p6 float heights; a nonzero p2 makes ODE copy them, while 0 keeps the pointer,
    /// so the array must then outlive the data. p3 and p4 are the world width and depth, p7 and p8
    /// a scale and offset (raw 10 with 0.5 and 2 gives 7), p9 the thickness below, and a nonzero
    /// p10 tiles it endlessly. Samples are spaced width / (samples - 1): a width of 10 over 11
    /// samples gives 1 unit.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomHeightfieldDataBuildSingle(dxHeightfieldData* p0, float* p1, int p2, float p3, float p4, int p5, int p6, float p7, float p8, float p9, int p10);

    /// <summary>
    /// As dGeomHeightfieldDataBuildSingle, but each height is asked from p2, called with p1 and the
    /// sample's x and z indices.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomHeightfieldDataBuildCallback(dxHeightfieldData* p0, void* p1, delegate* unmanaged[Cdecl]<void*, int, int, float> p2, float p3, float p4, int p5, int p6, float p7, float p8, float p9, int p10);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomHeightfieldDataDestroy(dxHeightfieldData* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomHeightfieldSetHeightfieldData(dxGeom* p0, dxHeightfieldData* p1);

    /// <summary>
    /// Writes (a, b, c, d) of the plane a*x + b*y + c*z = d into p1.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomPlaneGetParams(dxGeom* p0, float* p1);

    /// <summary>
    /// Sets the normal (p1, p2, p3) and the distance p4 along it; ODE normalizes the normal.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomPlaneSetParams(dxGeom* p0, float p1, float p2, float p3, float p4);

    /// <summary>
    /// Depth is positive on the side opposite the normal. For the plane y = 0 with normal (0,1,0),
    /// point (0,-2,0) gives 2 and point (0,3,0) gives -3.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dGeomPlanePointDepth(dxGeom* p0, float p1, float p2, float p3);

    /// <summary>
    /// The plane a*x + b*y + c*z = d, with (p1, p2, p3) normalized; (0, 1, 0, 0) is the ground
    /// plane y = 0. Planes are not placeable, so they take no body and no position.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreatePlane(dxSpace* p0, float p1, float p2, float p3, float p4);

    /// <summary>
    /// Writes the ray's start into p1 and its unit direction into p2.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomRayGet(dxGeom* p0, float* p1, float* p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dGeomRayGetClosestHit(dxGeom* p0);

    /// <summary>
    /// Sets the start (p1, p2, p3) and the direction (p4, p5, p6); the length stays as set by
    /// dGeomRaySetLength.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomRaySet(dxGeom* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomRaySetLength(dxGeom* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dGeomRayGetLength(dxGeom* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomRayGetParams(dxGeom* p0, int* p1, int* p2);

    /// <summary>
    /// A ray of length p1 starting at the geom's position and running along its local z axis; each
    /// contact reports its distance from the start as the depth.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateRay(dxSpace* p0, float p1);

    /// <summary>
    /// A nonzero p1 stops at the first contact found; a nonzero p2 ignores hits on back faces.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomRaySetParams(dxGeom* p0, int p1, int p2);

    /// <summary>
    /// A nonzero p1 reports only the nearest hit instead of any hit.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomRaySetClosestHit(dxGeom* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dGeomSphereGetRadius(dxGeom* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomSphereSetRadius(dxGeom* p0, float p1);

    /// <summary>
    /// Depth is positive inside: for a sphere of radius 2 at the origin, (1,0,0) gives 1 and
    /// (3,0,0) gives -1.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dGeomSpherePointDepth(dxGeom* p0, float p1, float p2, float p3);

    /// <summary>
    /// A sphere of radius p1 centred on its position.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateSphere(dxSpace* p0, float p1);

    /// <summary>
    /// A wrapper geom that places another geom, set with dGeomTransformSetGeom, at an offset; the
    /// inner geom must not be in any space.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxGeom* dCreateGeomTransform(dxSpace* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dGeomTransformGetCleanup(dxGeom* p0);

    /// <summary>
    /// With 0, contacts report the wrapper as their geom; with 1 they report the inner geom.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTransformSetInfo(dxGeom* p0, int p1);

    /// <summary>
    /// A nonzero p1 makes destroying the wrapper destroy the inner geom as well.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTransformSetCleanup(dxGeom* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dGeomTransformGetInfo(dxGeom* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTransformSetGeom(dxGeom* p0, dxGeom* p1);

    /// <summary>
    /// p1 is the previous pose as a 4x4 matrix of 16 floats, which temporal coherence compares with
    /// the current pose.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshSetLastTransform(dxGeom* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float* dGeomTriMeshGetLastTransform(dxGeom* p0);

    /// <summary>
    /// Call this only after every mesh using the data has been destroyed or given other data.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshDataDestroy(dxTriMeshData* p0);

    /// <summary>
    /// Writes the three vertices of triangle p1, in world coordinates, to p2, p3 and p4.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshGetTriangle(dxGeom* p0, int p1, Geometry.Vector3* p2, Geometry.Vector3* p3, Geometry.Vector3* p4);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dGeomTriMeshGetTriangleCount(dxGeom* p0);

    /// <summary>
    /// Writes into p4 the world point at barycentric coordinates (p2, p3) on triangle p1.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshGetPoint(dxGeom* p0, int p1, float p2, float p3, float* p4);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshSetData(dxGeom* p0, dxTriMeshData* p1);

    /// <summary>
    /// p1 is a geom class number as returned by dGeomGetClass, and a nonzero p2 turns temporal
    /// coherence on for this mesh against that class.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshEnableTC(dxGeom* p0, int p1, int p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dGeomTriMeshIsTCEnabled(dxGeom* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshClearTCCache(dxGeom* p0);

    /// <summary>
    /// The vertices sit at p1 as float triples, p2 bytes apart, p3 of them; the indices sit at p4,
    /// p5 of them at three per triangle, with p6 bytes between triangles. ODE keeps both pointers,
    /// so the arrays must stay alive and unmoved while the data is in use, and
    /// dGeomTriMeshDataUpdate must follow any change to them.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshDataBuildSingle(dxTriMeshData* p0, void* p1, int p2, int p3, void* p4, int p5, int p6);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshDataUpdate(dxTriMeshData* p0);

    /// <summary>
    /// Precomputes extra edge data so that later collisions need less work; call it after building
    /// the data.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshDataPreprocess(dxTriMeshData* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxTriMeshData* dGeomTriMeshDataCreate();

    /// <summary>
    /// Works like dGeomTriMeshDataBuildSingle, with p7 pointing to one normal per triangle; ODE
    /// keeps that pointer as it does the other arrays.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dGeomTriMeshDataBuildSingle1(dxTriMeshData* p0, void* p1, int p2, int p3, void* p4, int p5, int p6, void* p7);

    /// <summary>
    /// p1 is an ODE parameter code; for the second and third axes the code is shifted into ODE's
    /// parameter group for that axis.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetAMotorParam(dxJoint* p0, int p1);

    /// <summary>
    /// Returns 0 for user mode, where the caller supplies the angles, or 1 for Euler mode, where
    /// ODE computes them.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dJointGetAMotorMode(dxJoint* p0);

    /// <summary>
    /// Sets axis p1 (0 to 2), with p2 choosing its frame: 0 global, 1 the first body, 2 the second
    /// body. In Euler mode, axis 0 must belong to the first body and axis 2 to the second.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetAMotorAxis(dxJoint* p0, int p1, int p2, float p3, float p4, float p5);

    /// <summary>
    /// Takes 0 to 3 axes; in Euler mode ODE uses 3 whatever is set here.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetAMotorNumAxes(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetAMotorParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dJointGetAMotorNumAxes(dxJoint* p0);

    /// <summary>
    /// ODE does not measure angles in user mode, so the caller must set every angle before each
    /// step for stops to work.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetAMotorAngle(dxJoint* p0, int p1, float p2);

    /// <summary>
    /// An angular motor joint in the world, added to joint group p1, or to no group when p1 is
    /// null.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateAMotor(dxWorld* p0, dxJointGroup* p1);

    /// <summary>
    /// Adds torques about axes 0, 1 and 2; axes not in use take 0.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointAddAMotorTorques(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetAMotorAngle(dxJoint* p0, int p1);

    /// <summary>
    /// Groups hold joints so they can all be freed together, typically the contact joints made
    /// during a step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJointGroup* dJointGroupCreate(int p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetAMotorMode(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dJointGetAMotorAxisRel(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetAMotorAngleRate(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetAMotorAxis(dxJoint* p0, int p1, float* p2);

    /// <summary>
    /// Writes the anchor as seen from the first body; dJointGetBallAnchor2 gives it as seen from
    /// the second, and the two differ by the joint's error.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetBallAnchor(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetBallParam(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetBallParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetBallAnchor2(dxJoint* p0, float* p1);

    /// <summary>
    /// A world-space anchor that must be set after dJointAttach, because ODE stores it relative to
    /// the bodies attached at that moment.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetBallAnchor(dxJoint* p0, float p1, float p2, float p3);

    /// <summary>
    /// A ball-and-socket joint; it joins nothing until dJointAttach is called.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateBall(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetBallAnchor2(dxJoint* p0, float p1, float p2, float p3);

    /// <summary>
    /// Creates a contact joint from the dContact at p2; ODE copies the data, so the struct may be
    /// reused. The joint stays until it is destroyed, so contacts are made into a group that is
    /// emptied after each step.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateContact(dxWorld* p0, dxJointGroup* p1, dContact* p2);

    /// <summary>
    /// Records the current relative pose of the two attached bodies as the one to hold; it must be
    /// called after dJointAttach.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetFixed(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetFixedParam(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateFixed(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetFixedParam(dxJoint* p0, int p1, float p2);

    /// <summary>
    /// Writes the hinge axis in world coordinates.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetHingeAxis(dxJoint* p0, float* p1);

    /// <summary>
    /// p1 selects the parameter (stops, motor velocity, maximum force and so on) and p2 is its
    /// value; a motor acts only when it has both a target velocity and a non-zero maximum force.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHingeParam(dxJoint* p0, int p1, float p2);

    /// <summary>
    /// The angle in radians, between about -pi and pi, measured from 0 at the pose in which the
    /// anchor and axis were set.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetHingeAngle(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetHingeAngleRate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateHinge(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHingeAnchorDelta(dxJoint* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    /// <summary>
    /// Set this after dJointAttach, because ODE stores the anchor in each body's frame.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHingeAnchor(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetHingeAnchor(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetHingeAnchor2(dxJoint* p0, float* p1);

    /// <summary>
    /// Applies torque p1 about the hinge axis to the first body and the opposite torque to the
    /// second.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointAddHingeTorque(dxJoint* p0, float p1);

    /// <summary>
    /// The axis in world coordinates, set after attaching the bodies.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHingeAxis(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHingeAxisOffset(dxJoint* p0, float p1, float p2, float p3, float p4);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetHingeParam(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetHinge2Param(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetHinge2Angle1Rate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetHinge2Angle1(dxJoint* p0);

    /// <summary>
    /// Applies p1 about axis 1 and p2 about axis 2.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointAddHinge2Torques(dxJoint* p0, float p1, float p2);

    /// <summary>
    /// Axis 1 is fixed to the first body and axis 2 to the second, so for a wheel axis 1 steers and
    /// axis 2 spins; the two axes must not be parallel.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHinge2Axis1(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHinge2Anchor(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetHinge2Axis1(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetHinge2Angle2Rate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetHinge2Anchor(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHinge2Param(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetHinge2Axis2(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetHinge2Anchor2(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateHinge2(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetHinge2Axis2(dxJoint* p0, float* p1);

    /// <summary>
    /// Works like dAreConnected but ignores joints of type p2, for example to skip contact joints
    /// when deciding whether two bodies should collide.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dAreConnectedExcluding(dxBody* p0, dxBody* p1, int p2);

    /// <summary>
    /// Fills p2 with every joint between the two bodies and returns the count. The array must be
    /// large enough for all of them, which is at most the joint count of either body.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dConnectingJointList(dxBody* p0, dxBody* p1, dxJoint** p2);

    /// <summary>
    /// Returns 1 when any joint links the two bodies.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dAreConnected(dxBody* p0, dxBody* p1);

    /// <summary>
    /// Returns one joint that links the two bodies, or null when none does.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dConnectingJoint(dxBody* p0, dxBody* p1);

    /// <summary>
    /// Returns 0, 1 or 2, the number of bodies the joint is attached to.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dJointGetNumBodies(dxJoint* p0);

    /// <summary>
    /// A null body attaches that side to the static world, and attaching again replaces the earlier
    /// bodies. Anchors and axes set before this call are relative to the old bodies, so they are
    /// set afterwards.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointAttach(dxJoint* p0, dxBody* p1, dxBody* p2);

    /// <summary>
    /// After each step ODE writes the force and torque the joint applied to each body into this
    /// struct. The struct must stay at its address while it is set; pass null to stop.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetFeedback(dxJoint* p0, dJointFeedback* p1);

    /// <summary>
    /// Detaches the joint from its bodies and frees it.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointDestroy(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dJointType dJointGetType(dxJoint* p0);

    /// <summary>
    /// Destroys every joint in the group and keeps the group itself for reuse.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGroupEmpty(dxJointGroup* p0);

    /// <summary>
    /// Empties the group and then frees it.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGroupDestroy(dxJointGroup* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetLMotorParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe int dJointGetLMotorNumAxes(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateLMotor(dxWorld* p0, dxJointGroup* p1);

    /// <summary>
    /// Linear motor axis p1, with frame p2 (0 global, 1 the first body, 2 the second body) and
    /// direction (p3, p4, p5).
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetLMotorAxis(dxJoint* p0, int p1, int p2, float p3, float p4, float p5);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetLMotorParam(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetLMotorAxis(dxJoint* p0, int p1, float* p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetLMotorNumAxes(dxJoint* p0, int p1);

    /// <summary>
    /// A joint that places no constraint on its bodies.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateNull(dxWorld* p0, dxJointGroup* p1);

    /// <summary>
    /// A piston joint, which slides along a single axis and turns about that same axis.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreatePiston(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPistonParam(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPistonParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPistonAnchor2(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPistonAnchorOffset(dxJoint* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPistonAxis(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPistonPosition(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPistonAnchor(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPistonAngleRate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointAddPistonForce(dxJoint* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPistonPositionRate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPistonAngle(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPistonAnchor(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPistonAxis(dxJoint* p0, float* p1);

    /// <summary>
    /// These three setters each take a parameter code p1 and a value p2, for the rotation motor,
    /// the y motor and the x motor respectively.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPlane2DAngleParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPlane2DYParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPlane2DXParam(dxJoint* p0, int p1, float p2);

    /// <summary>
    /// Keeps a body on the z = 0 plane; it is attached to one body.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreatePlane2D(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointAddPRTorque(dxJoint* p0, float p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPRParam(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPRAxis2(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPRAnchor(dxJoint* p0, float p1, float p2, float p3);

    /// <summary>
    /// A prismatic-rotoide joint: a slide along axis 1 followed by a rotation about axis 2.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreatePR(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPRAxis1(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPRAxis2(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPRAxis1(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPRAnchor(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPRParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPRPositionRate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPRPosition(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPUPosition(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPUParam(dxJoint* p0, int p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPUPositionRate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPUAngles(dxJoint* p0, float* p1, float* p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPUAxis2(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPUAngle2(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPUAnchorDelta(dxJoint* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPUAxis3(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPUAxis3(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPUAxis1(dxJoint* p0, float* p1);

    /// <summary>
    /// A prismatic-universal joint: a slide along axis 3 combined with a universal joint on axes 1
    /// and 2.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreatePU(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPUAxis2(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetPUAnchor(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPUAngle1(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPUAxis1(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPUAngle1Rate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetPUAngle2Rate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPUAnchor(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetPUParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointAddSliderForce(dxJoint* p0, float p1);

    /// <summary>
    /// The position along the slider axis, 0 at the pose in which the axis was set.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetSliderPosition(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetSliderAxis(dxJoint* p0, float* p1);

    /// <summary>
    /// Set this after attaching; the bodies' current separation along the axis becomes position 0.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetSliderAxis(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetSliderParam(dxJoint* p0, int p1);

    /// <summary>
    /// A slider joint, which allows motion along one axis only.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateSlider(dxWorld* p0, dxJointGroup* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetSliderPositionRate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetSliderParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetSliderAxisDelta(dxJoint* p0, float p1, float p2, float p3, float p4, float p5, float p6);

    /// <summary>
    /// The two universal axes must be perpendicular; axis 1 goes with the first body and axis 2
    /// with the second.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetUniversalAxis2(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetUniversalAnchor(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetUniversalAxis1(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointAddUniversalTorques(dxJoint* p0, float p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetUniversalAnchor(dxJoint* p0, float p1, float p2, float p3);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetUniversalParam(dxJoint* p0, int p1, float p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetUniversalAngle1(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetUniversalAxis2(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetUniversalAnchor2(dxJoint* p0, float* p1);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetUniversalAngle1Rate(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetUniversalAngle2(dxJoint* p0);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetUniversalAngle2Rate(dxJoint* p0);

    /// <summary>
    /// A universal joint: two hinges at right angles through one anchor.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe dxJoint* dJointCreateUniversal(dxWorld* p0, dxJointGroup* p1);

    /// <summary>
    /// Writes both angles in one call, angle 1 to p1 and angle 2 to p2, in radians.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointGetUniversalAngles(dxJoint* p0, float* p1, float* p2);

    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe float dJointGetUniversalParam(dxJoint* p0, int p1);

    /// <summary>
    /// Axis 1 in world coordinates, set after dJointAttach.
    /// </summary>
    [DllImport("ode", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
    [SuppressUnmanagedCodeSecurity]
    public static extern unsafe void dJointSetUniversalAxis1(dxJoint* p0, float p1, float p2, float p3);
}
