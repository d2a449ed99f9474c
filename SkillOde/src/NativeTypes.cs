using System.Runtime.InteropServices;

// The native ODE 0.16.2 types that Module1 declares its externs with, built single precision
// (dReal is float) for LP64. The dx* handles are opaque: only pointers to them are used.

internal struct dxBody { }
internal struct dxWorld { }
internal struct dxGeom { }
internal struct dxSpace { }
internal struct dxJoint { }
internal struct dxJointGroup { }
internal struct dxTriMeshData { }
internal struct dxHeightfieldData { }

/// <summary>
/// Mass, centre of gravity (dVector4) and inertia tensor (dMatrix3) of a body.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal unsafe struct dMass
{
    public float mass;
    public fixed float c[4];
    public fixed float I[12];
}

/// <summary>
/// Contact surface parameters; mode holds the DSurfaceParametersMode flags.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct dSurfaceParameters
{
    public int mode;
    public float mu, mu2, rho, rho2, rhoN, bounce, bounce_vel, soft_erp, soft_cfm, motion1, motion2, motionN, slip1, slip2;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct dContactGeom
{
    public fixed float pos[4];
    public fixed float normal[4];
    public float depth;
    public dxGeom* g1, g2;
    public int side1, side2;
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct dContact
{
    public dSurfaceParameters surface;
    public dContactGeom geom;
    public fixed float fdir1[4];
}

[StructLayout(LayoutKind.Sequential)]
internal unsafe struct dJointFeedback
{
    public fixed float f1[4];
    public fixed float t1[4];
    public fixed float f2[4];
    public fixed float t2[4];
}

/// <summary>
/// ODE's joint type numbers; DJointType holds the named values.
/// </summary>
internal enum dJointType { }

internal static class Geometry
{
    /// <summary>
    /// ODE's dVector3: three floats and a padding slot.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal unsafe struct Vector3
    {
        public fixed float v[4];
    }
}

// Types of Module1's start-up code (Module1.Managed.cs): it has to compile; no job runs it.
internal struct LanguageSupport { internal int handle; }
internal struct MessageHandle { internal int handle; }
internal struct _EXCEPTION_POINTERS { }
internal enum __enative_startup_state { uninitialized, initializing, initialized }
internal class ThisModule { }

internal class Progress
{
    internal enum State { wait, started, done }
}
