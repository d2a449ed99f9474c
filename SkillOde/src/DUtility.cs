/*
 * Static wrappers for ODE geometry helpers that pass each argument's unmanaged memory to the
 * engine. Results come back by writing into the cp1, cp2 and aabb objects the caller supplies, or
 * as the Boolean from BoxTouchesBox, which is true only when the native test returns 1.
 */
using System;
using System.Runtime.InteropServices;
using Skill.Ode.Geometries;

namespace Skill.Ode
{
	public static unsafe class DUtility
	{
		public static void ClosestLineSegmentPoints(DVector3 a1, DVector3 a2, DVector3 b1, DVector3 b2, DVector3 cp1, DVector3 cp2)
		{
			Module1.dClosestLineSegmentPoints(a1._This, a2._This, b1._This, b2._This, cp1._This, cp2._This);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static Boolean BoxTouchesBox(DVector3 _p1, DMatrix3 R1, DVector3 side1, DVector3 _p2, DMatrix3 R2, DVector3 side2)
		{
			Boolean ret;
			if ((Module1.dBoxTouchesBox(_p1._This, R1._This, side1._This, _p2._This, R2._This, side2._This) == 1))
				ret = true;
			else
				ret = false;
			;
			return ret;
		}

		public static void InfiniteAABB(DGeometry geom, DAabb aabb)
		{
			Module1.dInfiniteAABB(geom._Geom(), aabb._This);
		}
	}
}
