/*
 * Checks that an entity tree draws and hit-tests the parent first, then each child's subtree in
 * the order added. Also checks that a MeshRenderer hands its material the entity's world
 * transform, and only while it is added.
 */
using System.Collections.Generic;
using System.Numerics;
using Uno;
using Uno.Content.Models;
using Xunit;

namespace Selvarix.Entities.Tests
{
	public class DrawingTests
	{
		class RecordingMaterial : Material
		{
			public readonly List<(Mesh, Float4x4)> Draws = new List<(Mesh, Float4x4)>();

			public override bool Draw(Mesh m, Float4x4 transform)
			{
				Draws.Add((m, transform));
				return true;
			}
		}

		/// <summary>
		/// Builds root → a → a1 and root → b → b1; every entity logs its name on both draw and
		/// hit-test events, so the log records visit order.
		/// </summary>
		static Entity Tree(List<string> log)
		{
			var names = new[] { "root", "a", "a1", "b", "b1" };
			var entities = new Entity[names.Length];
			for (int i = 0; i < names.Length; ++i)
			{
				var name = names[i];
				entities[i] = new Entity();
				entities[i].ComponentDraw += (sender, args) => log.Add(name);
				entities[i].ComponentHitTest += (sender, htc) => log.Add(name);
			}
			entities[0].Children.Add(entities[1]);
			entities[1].Children.Add(entities[2]);
			entities[0].Children.Add(entities[3]);
			entities[3].Children.Add(entities[4]);
			return entities[0];
		}

		[Fact]
		public void DrawingGoesDepthFirstAndMeshRenderersDrawAtTheWorldTransform()
		{
			var log = new List<string>();
			Tree(log).Draw(new DrawContext());
			Assert.Equal(new[] { "root", "a", "a1", "b", "b1" }, log);

			var material = new RecordingMaterial();
			// A one-vertex unindexed mesh, compared only by identity.
			var mesh = new Mesh(new ModelDrawable(new ModelMesh(new[] { new Float3(0) }, null)));
			var renderer = new MeshRenderer { Mesh = mesh, Material = material };
			var parent = new Entity(new Transform3D { Position = new Float3(10, 0, 0) });
			var entity = new Entity(new Transform3D { Position = new Float3(1, 2, 3) }, renderer);
			parent.Children.Add(entity);
			Assert.Same(renderer, entity.MeshRenderer);
			parent.Draw(new DrawContext());
			Assert.Same(mesh, material.Draws[0].Item1);
			// The parent's translation by 10 plus the child's (1,2,3) gives (11,2,3).
			Assert.Equal(Matrix4x4.CreateTranslation(11, 2, 3), (Matrix4x4)material.Draws[0].Item2);

			entity.Components.Remove(renderer);
			Assert.Null(entity.MeshRenderer);
			parent.Draw(new DrawContext());
			// Still one recorded draw: removing the renderer unsubscribed it.
			Assert.Single(material.Draws);
		}

		[Fact]
		public void HitTestingGoesInDrawingOrder()
		{
			var log = new List<string>();
			Tree(log).HitTest(new HitTestContext());
			Assert.Equal(new[] { "root", "a", "a1", "b", "b1" }, log);
		}
	}
}
