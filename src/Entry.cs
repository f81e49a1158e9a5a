/*
 * A mesh stored with a world matrix and its inverse; the constructor sets all three.
 */
using System;
using Uno;

namespace Selvarix.Entities
{
	[Serializable]
	internal struct Entry
	{
		public Mesh Mesh;
		public Float4x4 World;
		public Float4x4 WorldInverse;

		public Entry(Mesh mesh, Float4x4 world, Float4x4 worldInverse)
		{
			Mesh = mesh;
			World = world;
			WorldInverse = worldInverse;
		}
	}
}
