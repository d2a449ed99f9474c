namespace Skill.Ode.Geometries
{
    /// <summary>
    /// Values 0 to 9 match the geometry classes in OdeClassses; None reuses 10, which is
    /// SimpleSpaceClass there, so the two enums must not be cast into each other blindly.
    /// </summary>
    public enum DGeometryType
    {
        /// <summary>
        /// Members are listed out of numeric order, so the order of declaration carries no meaning.
        /// </summary>
        TriMesh = 8,
        Ray = 5,
        None = 10,
        Heightfield = 9,
        Transform = 7,
        Convex = 6,
        Plane = 4,
        Cylinder = 3,
        Capsule = 2,
        Box = 1,
        Sphere = 0,
    }

    /// <summary>
    /// Callback procedure for the Heightfield class geometry.
    /// </summary>
    /// <param name="userData">User information to the callback procedure.</param>
    /// <param name="x">Index of the sample along x (the width).</param>
    /// <param name="z">Index of the sample along z (the depth).</param>
    /// <returns>A floating point height at the given coordinates</returns>
    public delegate float DHeightfieldGetHeight(object userData, int x, int z);

    /// <summary>
    /// Is called when a <see cref="DTriMesh"/> detects collisions with a <see cref="DRay"/>
    /// </summary>
    /// <param name="triMesh">The TriangleMesh that hit the <see cref="DRay"/></param>
    /// <param name="ray">The <see cref=" DRay"/></param>
    /// <param name="triangleIndex">Id of the triangle which has been hit.</param>
    /// <param name="u">Coordinates of the intersection on the triangle edges. Intersection point I = Face[TriangleIndex] (1-u-v) + Face[u + Face[NextEdgeID](v).</param>
    /// <param name="v">Coordinates of the intersection on the triangle edges. Intersection point I = Face[TriangleIndex] (1-u-v) + Face[u + Face[NextEdgeID](v).</param>
    /// <returns>Return 0 to ignore this particular intersection.</returns>
    public delegate int DTriRayCallback(DTriMesh triMesh, DRay ray, int triangleIndex, float u, float v);

    /// <summary>
    /// Defines a callback on a per-triangle basis. Usually called when a DTriMesh is doing collision detection.
    /// </summary>
    /// <param name="triMesh">The DTRiMesh TriangleMesh casting the callback.</param>
    /// <param name="refObject">The reference object, usually a <see cref="DGeometry"/></param>
    /// <param name="triangleIndex">The ID of the triangle which is colliding.</param>
    /// <returns>Return 0 to ignore this particular collision.</returns>
    public delegate int DTriCallback(DTriMesh triMesh, DGeometry refObject, int triangleIndex);

    /// <summary>
    /// Defines a callback on a per-array basis. Usually called
    /// at the end a DTriMesh's collision detection process, but
    /// only if you've enabled the callback with DTriMesh.ArrayCallback property
    /// </summary>
    /// <param name="triMesh">The DTirMesh that during collision collected a number of triangles.</param>
    /// <param name="refObject">The reference object of that collision, usually a <see cref="DGeometry"/>.</param>
    /// <param name="triIndices">An array of triangle Ids.</param>
    public delegate void DTriArrayCallback(DTriMesh triMesh, DGeometry refObject, int[] triIndices);

} // end of the ODE.Geometries namespace
