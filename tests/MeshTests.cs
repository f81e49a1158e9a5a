/*
 * Checks how a Mesh splits its source into batches. A large indexed mesh becomes 16-bit batches
 * that redraw every triangle in order. A smaller or unindexed mesh becomes a single batch of the
 * source itself, cached until Invalidate. Also checks that Entity.FromModel mirrors a model's node
 * tree.
 */
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using Selvarix.Drawing.Batching;
using Uno;
using Uno.Content.Models;
using Uno.Graphics;
using Xunit;

namespace Selvarix.Entities.Tests
{
	public class MeshTests
	{
		/** Vertex i at (i,0,0). */
		static Mesh MeshOf(int vertexCount, ModelIndices indices)
		{
			var positions = Enumerable.Range(0, vertexCount).Select(i => new Float3(i, 0, 0)).ToArray();
			return new Mesh(new ModelDrawable(new ModelMesh(positions, indices)));
		}

		/** The X of each corner of each triangle the batches draw, in order. */
		static List<float> Corners(Batch[] batches)
		{
			var corners = new List<float>();
			foreach (var batch in batches.Select(b => b.Mesh))
			{
				Assert.Equal(IndexType.UShort, batch.Indices.Type);
				Assert.InRange(batch.Positions.Length, 1, 65536);
				// Because vertex i sits at x = i, each corner's X is the source index it came
				// from, so the list can be compared with the original index stream.
				corners.AddRange(batch.Indices.Values.Select(i => batch.Positions[i].X));
			}
			return corners;
		}

		[Fact]
		public void LargeMeshesSplitIntoBatchesAndOthersStayWhole()
		{
			// A strip of triangles (k, k+1, k+2) over 70000 vertices.
			var strip = Enumerable.Range(0, 69998).SelectMany(k => new[] { k, k + 1, k + 2 }).ToArray();
			var large = MeshOf(70000, new ModelIndices(IndexType.UInt, strip));
			// Under MeshBatcher's rule the first batch takes vertices 0 to 65535 through triangle
			// 65533. Triangle 65534 would need a 65537th vertex, so the second batch starts there,
			// holding vertices 65534 to 69999, 4466 of them.
			Assert.Equal(2, large.Batches.Length);
			Assert.Equal(strip.Select(i => (float)i), Corners(large.Batches));
			// Bounds cover the whole source mesh, not one batch.
			Assert.Equal(new Vector3(69999, 0, 0), (Vector3)large.BoundingBox.Maximum);

			var small = MeshOf(4, new ModelIndices(IndexType.UShort, new[] { 0, 1, 2, 2, 1, 3 }));
			var batches = small.Batches;
			Assert.Same(small.Drawable.Mesh, Assert.Single(batches).Mesh);
			// Batches are cached: the same array until Invalidate.
			Assert.Same(batches, small.Batches);
			small.Invalidate();
			Assert.NotSame(batches, small.Batches);
			var unindexed = MeshOf(3, null);
			Assert.Same(unindexed.Drawable.Mesh, unindexed.Batches.Single().Mesh);
		}

		[Fact]
		public void TriangleThatWouldCrossTheLimitStartsTheNextBatch()
		{
			// Separate triangles: after 21845 of them a batch holds 65535 vertices and the next needs 3 more.
			var separate = Enumerable.Range(0, 3 * 21846).ToArray();
			var mesh = MeshOf(separate.Length, new ModelIndices(IndexType.UInt, separate));
			Assert.Equal(new[] { 65535, 3 }, mesh.Batches.Select(b => b.Mesh.Positions.Length));
			Assert.Equal(separate.Select(i => (float)i), Corners(mesh.Batches));
		}

		[Fact]
		public void FromModelBuildsTheTreeOfTheModel()
		{
			var drawable = new ModelDrawable(new ModelMesh(new[] { new Float3(0), new Float3(1), new Float3(2) }, null));
			var turn = System.Numerics.Quaternion.CreateFromAxisAngle(Vector3.UnitY, 0.5f);
			var model = new Model(new ModelNode(Float4x4.Identity, null,
				new ModelNode(Matrix4x4.CreateFromQuaternion(turn) * Matrix4x4.CreateTranslation(1, 2, 3), drawable)));

			var root = Entity.FromModel(model);
			Assert.Null(root.MeshRenderer);
			var child = Assert.Single(root.Children);
			Near.Equal(new Float3(1, 2, 3), child.Transform.Position);
			Near.SameRotation(turn, child.Transform.RotationQuaternion);
			Assert.Same(drawable, child.MeshRenderer.Mesh.Drawable);
			// No material was passed to FromModel, and the child carries a DefaultMaterial.
			Assert.IsType<DefaultMaterial>(child.MeshRenderer.Material);
		}
	}
}
