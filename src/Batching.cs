using System.Collections.Generic;
using Uno;
using Uno.Content.Models;
using Uno.Graphics;

namespace Selvarix.Drawing.Batching
{
	/** A mesh that is drawn in one call. */
	public class Batch
	{
		public readonly ModelMesh Mesh;

		public Batch(ModelMesh mesh)
		{
			Mesh = mesh;
		}
	}

	public static class BatchExtensions
	{
		/** One batch of the mesh as it is. */
		public static Batch CreateSingleBatch(this ModelMesh mesh)
		{
			return new Batch(mesh);
		}
	}

	/** Splits indexed meshes into batches with 16-bit indices, each with its own copy of at most
	    65536 vertices, keeping every triangle whole and in order. */
	public class MeshBatcher
	{
		const int MaxVertices = 65536;

		readonly List<Batch> _batches = new List<Batch>();
		readonly List<Float3> _positions = new List<Float3>();
		readonly List<int> _indices = new List<int>();
		// The mesh's vertex index to the open batch's, for the mesh being added.
		readonly Dictionary<int, int> _map = new Dictionary<int, int>();

		public List<Batch> Batches { get { return _batches; } }

		public void AddMesh(ModelMesh mesh)
		{
			_map.Clear();
			var indices = mesh.Indices.Values;
			for (int t = 0; t + 2 < indices.Length; t += 3)
			{
				int newVertices = 0;
				for (int k = 0; k < 3; ++k)
					if (!_map.ContainsKey(indices[t + k])) ++newVertices;
				if (_positions.Count + newVertices > MaxVertices)
					Flush();

				for (int k = 0; k < 3; ++k)
				{
					int v;
					if (!_map.TryGetValue(indices[t + k], out v))
					{
						v = _positions.Count;
						_map.Add(indices[t + k], v);
						_positions.Add(mesh.Positions[indices[t + k]]);
					}
					_indices.Add(v);
				}
			}
		}

		/** Closes the open batch. */
		public void Flush()
		{
			if (_indices.Count == 0) return;
			_batches.Add(new Batch(new ModelMesh(_positions.ToArray(), new ModelIndices(IndexType.UShort, _indices.ToArray()))));
			_positions.Clear();
			_indices.Clear();
			_map.Clear();
		}
	}
}
