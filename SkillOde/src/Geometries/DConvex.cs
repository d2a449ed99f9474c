using System;
using System.Reflection;

namespace Skill.Ode.Geometries
{
	[DefaultMember("Item")]
	public unsafe class DConvex : DGeometry
	{
		/// <summary>
		/// ODE reads these arrays for the geom's whole life without copying them, so they are kept
		/// as copies that the garbage collector never moves.
		/// </summary>
		internal float[] _Planes, _Points;
		internal uint[] _Polygons;

		/// <summary>
		/// Creates a convex hull in space (null: in no space) from planecount planes (a, b, c, d
		/// each), pointcount points (x, y, z each) and, for each plane, its vertex count followed by
		/// its point indices.
		/// </summary>
		public DConvex(DSpace space, float[] planes, uint planecount, float[] points, uint pointcount, uint[] polygons):base(space)
		{
			bool created = false;
			try
			{
				_Planes = GC.AllocateArray<float>(planes.Length, true);
				planes.CopyTo(_Planes, 0);
				_Points = GC.AllocateArray<float>(points.Length, true);
				points.CopyTo(_Points, 0);
				_Polygons = GC.AllocateArray<uint>(polygons.Length, true);
				polygons.CopyTo(_Polygons, 0);
				fixed (float* pl = _Planes, pt = _Points)
				fixed (uint* po = _Polygons)
					_Create(Module1.dCreateConvex(_SpaceOf(space), pl, planecount, pt, pointcount, po));
				created = true;
			}
			finally
			{
				if (!created)
					base.Dispose(true);
			}
		}
	}
}
