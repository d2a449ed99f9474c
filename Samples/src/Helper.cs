using System;
using Microsoft.Xna.Framework;

namespace Samples
{
	public static class Helper
	{
		/// <summary>
		/// Changes the clock wise.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <exception cref="System.ArgumentException">Lenght of data must be multiple of 3</exception>
		public static void ChangeClockWise<T>(T[] data)
		{
			// An empty array passes this check and is left unchanged.
			if (data.Length % 3 != 0)
				throw new ArgumentException("Lenght of data must be multiple of 3");

			// Swapping the first and third item of each triple reverses its winding, e.g. (a, b,
			// c) becomes (c, b, a).
			for (int i = 0; i < data.Length; i += 3)
			{
				T temp = data[i + 0];
				data[i + 0] = data[i + 2];
				data[i + 2] = temp;
			}
		}

		/// <summary>
		/// Changes the z to y.
		/// </summary>
		/// <param name="data">The data.</param>
		/// <exception cref="System.ArgumentException">Lenght of data must be multiple of 3</exception>
		public static void ChangeZToY<T>(T[] data)
		{
			if (data.Length % 3 != 0)
				throw new ArgumentException("Lenght of data must be multiple of 3");

			// Swapping the second and third item of each triple turns (x, y, z) into (x, z, y).
			for (int i = 0; i < data.Length; i += 3)
			{
				T temp = data[i + 1];
				data[i + 1] = data[i + 2];
				data[i + 2] = temp;
			}
		}
	}
}
