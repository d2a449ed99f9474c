using System;
using System.Runtime.InteropServices;

namespace Skill.Ode
{
    /// <summary>
    /// The type of Ode error requested
    /// </summary>
    public enum DErrorType
    {
        /// <summary>
        /// Values are out of order but fixed, because they are compared against native error codes.
        /// </summary>
        Lcp = 3,
        IAssert = 1,
        Unknown = 0,
        /// <summary>
        /// Non-Continuable Errors
        /// </summary>
        Assert = 2,
    }

    /// <summary>
    /// Object that has an associated IntPtr
    /// </summary>
    public interface DIUnmanagedPointer
    {
        /// <summary>
        /// The pointer.
        /// </summary>
        IntPtr UnmanagedPointer { get; }
    }
	

    /// <summary>
    /// errNum and msg come from the engine, and data is the user object handed back unchanged.
    /// </summary>
    public delegate void DMessageFunction (int errNum, string msg, object data);

	/// <summary>
	/// A delegate to handle Near Callbacks
	/// </summary>
	/// <param name="data">Associated user defined data</param>
	/// <param name="o1">First space to collide</param>
	/// <param name="o2">Second space to collide</param>
    public delegate void DNearCallback(object data, DSpace o1, DSpace o2);

    /// <summary>
    /// A type of a geometry
    /// </summary>
    public enum OdeClassses
    {
        /// <summary>
        /// Space classes run from 10 to 13 and user classes from 14 to 17, so QuadTreeSpaceClass
        /// and LastSpaceClass share 13, and SimpleSpaceClass and FirstSpaceClass share 10.
        /// </summary>
        GeomNumClasses = 18,
        LastUserClass = 17,
        FirstUserClass = 14,
        LastSpaceClass = 13,
        QuadTreeSpaceClass = 13,
        SweepAndPruneSpaceClass = 12,
        HashSpaceClass = 11,
        SimpleSpaceClass = 10,
        FirstSpaceClass = 10,
        HeightfieldClass = 9,
        TriMeshClass = 8,
        GeomTransformClass = 7,
        ConvexClass = 6,
        RayClass = 5,
        PlaneClass = 4,
        CylinderClass = 3,
        CapsuleClass = 2,
        BoxClass = 1,
        SphereClass = 0,
    }

    /// <summary>
    /// These are bit flags meant to be combined with OR. Approx1 is 0x7000, which is Approx1_1
    /// (0x1000), Approx1_2 (0x2000) and ODE's rolling-friction Approx1_N (0x4000) combined.
    /// </summary>
    public enum DSurfaceParametersMode
    {
        Approx1 = 0x7000,
        Approx1_2 = 0x2000,
        Approx1_1 = 0x1000,
        Approx0 = 0,
        Slip2 = 0x200,
        Slip1 = 0x100,
        MotionN = 0x80,
        Motion2 = 0x40,
        Motion1 = 0x20,
        SoftCFM = 0x10,
        SoftERP = 8,
        Bounce = 4,
        FDir1 = 2,
        Mu2 = 1,
    }

	public interface DIRegisteredObject : DIUnmanagedPointer
    {
        /// <summary>
        /// Marshalled as a one-byte boolean across the native boundary.
        /// </summary>
        bool IsRegistered { [return: MarshalAs(UnmanagedType.U1)] get; }
        string Name { get; set; }
    }
    public delegate void DbodyCallbackHandler(DBody body);
} // end of the ODE namespace
