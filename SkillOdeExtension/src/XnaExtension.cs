namespace Skill.Ode.Extension
{
    using Microsoft.Xna.Framework;
    public static class XnaExtension
    {
        /// <summary>
        /// Converts an ODE vector to an XNA vector.
        /// </summary>
        /// <param name="vector">The ODE vector.</param>
        /// <returns>The vector in XNA format.</returns>
        public static Vector3 ToXna(this DVector3 vector)
        {
            // XNA components are float. If the DVector3 components are double, precision is lost
            // when converting this way.
            return new Vector3(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// This fills an existing value through ref so that per-frame updates need no new Vector3.
        /// Every component is overwritten.
        /// </summary>
        public static void ToXna(this DVector3 vector, ref Vector3 xnaVector)
        {
            xnaVector.X = vector.X;
            xnaVector.Y = vector.Y;
            xnaVector.Z = vector.Z;
        }

        /// <summary>
        /// Converts an XNA vector to an ODE vector.
        /// </summary>
        /// <param name="vector">The XNA vector.</param>
        /// <returns>The vector in ODE format.</returns>
        public static DVector3 ToOde(this Vector3 vector)
        {
            // Float components widen to the ODE component type. Converting back with ToXna only
            // returns the same values if nothing changed them in between.
            return new DVector3(vector.X, vector.Y, vector.Z);
        }

        /// <summary>
        /// Every component of odeVector is overwritten; nothing from its previous value is kept.
        /// </summary>
        public static void ToOde(this Vector3 vector, ref DVector3 odeVector)
        {
            odeVector.X = vector.X;
            odeVector.Y = vector.Y;
            odeVector.Z = vector.Z;
        }

        /// <summary>
        /// Converts an ODE vector to an XNA vector.
        /// </summary>
        /// <param name="vector">The ODE vector.</param>
        /// <returns>The vector in XNA format.</returns>
        public static Vector4 ToXna(this DVector4 vector)
        {
            return new Vector4(vector.X, vector.Y, vector.Z, vector.W);
        }

        public static void ToXna(this DVector4 vector, ref Vector4 xnaVector)
        {
            xnaVector.X = vector.X;
            xnaVector.Y = vector.Y;
            xnaVector.Z = vector.Z;
            xnaVector.W = vector.W;
        }

        /// <summary>
        /// Converts an XNA vector to an ODE vector.
        /// </summary>
        /// <param name="vector">The XNA vector.</param>
        /// <returns>The vector in ODE format.</returns>
        public static DVector4 ToOde(this Vector4 vector)
        {
            return new DVector4(vector.X, vector.Y, vector.Z, vector.W);
        }

        public static void ToOde(this Vector4 vector, ref DVector4 odeVector)
        {
            odeVector.X = vector.X;
            odeVector.Y = vector.Y;
            odeVector.Z = vector.Z;
            odeVector.W = vector.W;
        }

        /// <summary>
        /// Converts an ODE matrix to an XNA matrix.
        /// </summary>
        /// <param name="m">The ODE matrix.</param>
        /// <returns>The matrix in XNA format.</returns>
        public static Matrix ToXna(this DMatrix3 m)
        {
            // The fourth column is fixed to 0,0,0,1 because DMatrix3 carries no fourth column. The
            // result is affine, and row 4 carries M41..M43 as the translation. For example,
            // M41..M43 = 5,6,7 gives a matrix that moves a point by (5,6,7).
            Matrix result = new Matrix(
                m.M11, m.M12, m.M13, 0,
                m.M21, m.M22, m.M23, 0,
                m.M31, m.M32, m.M33, 0,
                m.M41, m.M42, m.M43, 1);
            return result;
        }

        /// <summary>
        /// This writes every element of xnaMatrix, so its earlier contents never leak into the
        /// result. The fourth column is forced to 0,0,0,1, the same as in the returning overload.
        /// </summary>
        public static void ToXna(this DMatrix3 m, ref Matrix xnaMatrix)
        {
            xnaMatrix.M11 = m.M11;
            xnaMatrix.M12 = m.M12;
            xnaMatrix.M13 = m.M13;
            xnaMatrix.M14 = 0;

            xnaMatrix.M21 = m.M21;
            xnaMatrix.M22 = m.M22;
            xnaMatrix.M23 = m.M23;
            xnaMatrix.M24 = 0;

            xnaMatrix.M31 = m.M31;
            xnaMatrix.M32 = m.M32;
            xnaMatrix.M33 = m.M33;
            xnaMatrix.M34 = 0;

            xnaMatrix.M41 = m.M41;
            xnaMatrix.M42 = m.M42;
            xnaMatrix.M43 = m.M43;
            xnaMatrix.M44 = 1;
        }

        /// <summary>
        /// Converts an XNA matrix to an ODE matrix.
        /// </summary>
        /// <param name="m">The XNA matrix.</param>
        /// <returns>The matrix in ODE format.</returns>
        public static DMatrix3 ToOde3(this Matrix m)
        {
            // M14, M24, M34 and M44 of the XNA matrix are dropped, so a projective matrix does not
            // survive a round trip through ToXna. Fields not assigned here keep the DMatrix3
            // default.
            DMatrix3 result = new DMatrix3();
            result.M11 = m.M11;
            result.M12 = m.M12;
            result.M13 = m.M13;
            result.M21 = m.M21;
            result.M22 = m.M22;
            result.M23 = m.M23;
            result.M31 = m.M31;
            result.M32 = m.M32;
            result.M33 = m.M33;
            result.M41 = m.M41;
            result.M42 = m.M42;
            result.M43 = m.M43;

            return result;
        }

        /// <summary>
        /// This only writes the twelve fields that DMatrix3 shares with an XNA matrix. Any other
        /// fields of odeMatrix keep whatever they held before the call.
        /// </summary>
        public static void ToOde3(this Matrix m, ref DMatrix3 odeMatrix)
        {
            odeMatrix.M11 = m.M11;
            odeMatrix.M12 = m.M12;
            odeMatrix.M13 = m.M13;

            odeMatrix.M21 = m.M21;
            odeMatrix.M22 = m.M22;
            odeMatrix.M23 = m.M23;

            odeMatrix.M31 = m.M31;
            odeMatrix.M32 = m.M32;
            odeMatrix.M33 = m.M33;

            odeMatrix.M41 = m.M41;
            odeMatrix.M42 = m.M42;
            odeMatrix.M43 = m.M43;
        }

        /// <summary>
        /// Converts an ODE matrix to an XNA matrix.
        /// </summary>
        /// <param name="m">The ODE matrix.</param>
        /// <returns>The matrix in XNA format.</returns>
        public static Matrix ToXna(this DMatrix4 m)
        {
            // This is an element-for-element copy in the same row/column order on both sides. No
            // transpose is applied, so both types must use the same row-vector layout for the
            // result to mean the same transform.
            Matrix result = new Matrix(
                m.M11, m.M12, m.M13, m.M14,
                m.M21, m.M22, m.M23, m.M24,
                m.M31, m.M32, m.M33, m.M34,
                m.M41, m.M42, m.M43, m.M44);
            return result;
        }

        public static void ToXna(this DMatrix4 m, ref Matrix xnaMatrix)
        {
            xnaMatrix.M11 = m.M11;
            xnaMatrix.M12 = m.M12;
            xnaMatrix.M13 = m.M13;
            xnaMatrix.M14 = m.M14;

            xnaMatrix.M21 = m.M21;
            xnaMatrix.M22 = m.M22;
            xnaMatrix.M23 = m.M23;
            xnaMatrix.M24 = m.M24;

            xnaMatrix.M31 = m.M31;
            xnaMatrix.M32 = m.M32;
            xnaMatrix.M33 = m.M33;
            xnaMatrix.M34 = m.M34;

            xnaMatrix.M41 = m.M41;
            xnaMatrix.M42 = m.M42;
            xnaMatrix.M43 = m.M43;
            xnaMatrix.M44 = m.M44;
        }

        /// <summary>
        /// Converts an XNA matrix to an ODE matrix.
        /// </summary>
        /// <param name="m">The XNA matrix.</param>
        /// <returns>The matrix in ODE format.</returns>
        public static DMatrix4 ToOde4(this Matrix m)
        {
            // All sixteen elements are copied, so ToXna on the result gives back an equal Matrix,
            // apart from any precision change in the DMatrix4 element type.
            DMatrix4 result = new DMatrix4();
            result.M11 = m.M11;
            result.M12 = m.M12;
            result.M13 = m.M13;
            result.M14 = m.M14;
            result.M21 = m.M21;
            result.M22 = m.M22;
            result.M23 = m.M23;
            result.M24 = m.M24;
            result.M31 = m.M31;
            result.M32 = m.M32;
            result.M33 = m.M33;
            result.M34 = m.M34;
            result.M41 = m.M41;
            result.M42 = m.M42;
            result.M43 = m.M43;
            result.M44 = m.M44;

            return result;
        }

        public static void ToOde4(this Matrix m, ref DMatrix4 odeMatrix)
        {
            odeMatrix.M11 = m.M11;
            odeMatrix.M12 = m.M12;
            odeMatrix.M13 = m.M13;
            odeMatrix.M14 = m.M14;

            odeMatrix.M21 = m.M21;
            odeMatrix.M22 = m.M22;
            odeMatrix.M23 = m.M23;
            odeMatrix.M24 = m.M24;

            odeMatrix.M31 = m.M31;
            odeMatrix.M32 = m.M32;
            odeMatrix.M33 = m.M33;
            odeMatrix.M34 = m.M34;

            odeMatrix.M41 = m.M41;
            odeMatrix.M42 = m.M42;
            odeMatrix.M43 = m.M43;
            odeMatrix.M44 = m.M44;
        }

        /// <summary>
        /// Converts an ODE quaternion to an XNA quaternion.
        /// </summary>
        /// <param name="q">The ODE quaternion.</param>
        /// <returns>The quaternion in XNA format.</returns>
        public static Quaternion ToXna(this DQuaternion q)
        {
            // The arguments are passed by component name (X, Y, Z, W), not by storage position. If
            // ODE keeps W first internally, that difference is handled by the named members rather
            // than here. The quaternion is not normalized, so a non-unit input stays non-unit.
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }

        public static void ToXna(this DQuaternion q, ref Quaternion xnaQuaternion)
        {
            xnaQuaternion.X = q.X;
            xnaQuaternion.Y = q.Y;
            xnaQuaternion.Z = q.Z;
            xnaQuaternion.W = q.W;
        }

        /// <summary>
        /// Converts an XNA quaternion to an ODE quaternion.
        /// </summary>
        /// <param name="q">The XNA quaternion.</param>
        /// <returns>The quaternion in ODE format.</returns>
        public static DQuaternion ToOde(this Quaternion q)
        {
            // No normalization is done, so a non-unit XNA quaternion stays non-unit. Callers
            // feeding a rotation to ODE must pass a unit quaternion themselves.
            return new DQuaternion(q.X, q.Y, q.Z, q.W);
        }

        public static void ToOde(this Quaternion q, ref DQuaternion odeQuaternion)
        {
            odeQuaternion.X = q.X;
            odeQuaternion.Y = q.Y;
            odeQuaternion.Z = q.Z;
            odeQuaternion.W = q.W;
        }
    }
}
