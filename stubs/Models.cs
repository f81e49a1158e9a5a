// Stand-in for the core library's model content: a model is a tree of nodes that its caller
// builds in code, each with a local transform and optionally a drawable over a mesh of vertex
// positions, indexed or not.
using Uno.Geometry;
using Uno.Graphics;

namespace Uno.Content.Models
{
	public class Model
	{
		public readonly ModelNode Root;

		public Model(ModelNode root) { Root = root; }
	}

	public class ModelNode
	{
		public readonly Float4x4 Transform;
		public readonly ModelDrawable Drawable;
		public readonly ModelNode[] Children;

		public ModelNode(Float4x4 transform, ModelDrawable drawable, params ModelNode[] children)
		{
			Transform = transform;
			Drawable = drawable;
			Children = children;
		}
	}

	public class ModelDrawable
	{
		public readonly ModelMesh Mesh;

		public ModelDrawable(ModelMesh mesh) { Mesh = mesh; }
	}

	public class ModelMesh
	{
		public readonly Float3[] Positions;
		/** Null for an unindexed mesh. */
		public readonly ModelIndices Indices;

		public ModelMesh(Float3[] positions, ModelIndices indices)
		{
			Positions = positions;
			Indices = indices;
		}
	}

	/** Triangle indices, three a triangle, with the width they are stored in. */
	public class ModelIndices
	{
		public readonly IndexType Type;
		public readonly int[] Values;

		public ModelIndices(IndexType type, int[] values)
		{
			Type = type;
			Values = values;
		}
	}

	public static class ModelMeshHelpers
	{
		/** The axis-aligned box around the mesh's positions. */
		public static Box CalculateAABB(ModelMesh mesh)
		{
			System.Numerics.Vector3 min = mesh.Positions[0], max = mesh.Positions[0];
			foreach (var p in mesh.Positions)
			{
				min = System.Numerics.Vector3.Min(min, p);
				max = System.Numerics.Vector3.Max(max, p);
			}
			return new Box(min, max);
		}
	}
}
