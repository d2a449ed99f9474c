/*
 * Exposes ODE's global random generator and its matrix test helpers as static calls that pass each
 * wrapper's unmanaged memory straight to the engine. Seed reads and sets generator state shared by
 * all callers, so setting it first makes later GetRandom, GetRandInt, GetRandReal and MakeRandom
 * calls repeat. The MakeRandom methods fill the given object's memory in place, with element
 * counts that match each type's layout.
 */
using System;
using Skill.Ode.Geometries;
using Skill.Ode;
using System.Runtime.InteropServices;

namespace Skill.Ode
{
    public static unsafe class DRandom 
    {

        [return: MarshalAs(UnmanagedType.U1)]
        public static Boolean TestRand()
        {
            Boolean ret;
            // The native self-test reports success as 1; any other value maps to false.
            if ((Module1.dTestRand() == 1))
                ret = true;
            else
                ret = false;
            ;
            return ret;
        }

        public static UInt32 GetRandom()
        {
            UInt32 ret;
            ret = (UInt32)Module1.dRand();
            return ret;
        }

        public static UInt32 Seed
        {
            get
            {
                UInt32 ret;
                ret = (UInt32)Module1.dRandGetSeed();
                return ret;
            }
            set
            {
                Module1.dRandSetSeed(value);
            }
        }

        /// <summary>
        /// ODE returns a value from 0 up to n - 1, so GetRandInt(6) gives 0 to 5.
        /// </summary>
        public static Int32 GetRandInt(Int32 n)
        {
            Int32 ret;
            ret = Module1.dRandInt(n);
            return ret;
        }

        public static float GetRandReal()
        {
            float ret;
            ret = Module1.dRandReal();
            return ret;
        }

        /// <summary>
        /// Fills all 4 elements with values between -range and range; the quaternion overload below
        /// fills its 4 floats the same way.
        /// </summary>
        public static void MakeRandomVector(DVector4 A, float range)
        {
            Module1.dMakeRandomVector(A._This, 4, range);
        }

        public static void MakeRandomVector(DVector3 A, float range)
        {
            Module1.dMakeRandomVector(A._This, 3, range);
        }

        public static void MakeRandomQuaternion(DQuaternion A, float range)
        {
            Module1.dMakeRandomVector(A._This, 4, range);
        }

        /// <summary>
        /// Fills 4 rows of 4, 16 floats in all.
        /// </summary>
        public static void MakeRandomMatrix(DMatrix4 A, float range)
        {
            Module1.dMakeRandomMatrix(A._This, 4, 4, range);
        }

        /// <summary>
        /// 3 rows of 3 columns; ODE pads each row to 4 floats, the 3x4 storage of a DMatrix3.
        /// </summary>
        public static void MakeRandomMatrix(DMatrix3 A, float range)
        {
            Module1.dMakeRandomMatrix(A._This, 3, 3, range);
        }

        /// <summary>
        /// The engine takes the side of the square matrix, 4, not its element count.
        /// </summary>
        public static void ClearUpperTriangle(DMatrix4 A)
        {
            Module1.dClearUpperTriangle(A._This, 4);
        }

        /// <summary>
        /// Compared as 3 rows by 3 columns, the same padded layout used for random 3x3 matrices.
        /// </summary>
        public static float GetMaxDifference(DMatrix3 A, DMatrix3 B)
        {
            float ret;
            ret = Module1.dMaxDifference(A._This, B._This, 3, 3);
            return ret;
        }

        public static float GetMaxDifference(DMatrix4 A, DMatrix4 B)
        {
            float ret;
            ret = Module1.dMaxDifference(A._This, B._This, 4, 4);
            return ret;
        }

        /// <summary>
        /// Compares only the elements on and below the diagonal of the two 4x4 matrices, the part
        /// ClearUpperTriangle leaves intact.
        /// </summary>
        public static float GetMaxDifferenceLowerTriangle(DMatrix4 A, DMatrix4 B)
        {
            float ret;
            ret = Module1.dMaxDifferenceLowerTriangle(A._This, B._This, 4);
            return ret;
        }
    }
}
