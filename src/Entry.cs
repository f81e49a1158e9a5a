using System;
using Uno;

namespace Selvarix.Entities
{
	/// <summary>
	/// Holds a mesh with its world matrix and the inverse, supplied by the caller so it need not be
	/// inverted again.
	/// </summary>
	[Serializable]
	internal struct Entry
	{
		public Mesh Mesh;
		public Float4x4 World;
		public Float4x4 WorldInverse;

		public Entry(Mesh m, Float4x4 t, Float4x4 worldInverse)
		{
			Mesh = m;
			World = t;
			WorldInverse = worldInverse;
		}
	}
}
