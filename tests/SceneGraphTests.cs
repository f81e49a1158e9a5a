/*
 * Tests the entity tree. One test checks parent and child links and child counts, and uses Probe
 * to log component add and remove callbacks in order. The other checks how a parent's transform
 * shapes a child's world position, rotation and direction vectors.
 */
using System.Collections.Generic;
using Uno;
using Xunit;

namespace Selvarix.Entities.Tests
{
	public class SceneGraphTests
	{
		class Probe : Component
		{
			readonly string _name;
			readonly List<string> _log;

			public Probe(string name, List<string> log) { _name = name; _log = log; }

			/// <summary>
			/// Logs "+name" or "-name" and adds a note if the callback's entity differs from
			/// Entity, so the expected log also proves the two match.
			/// </summary>
			protected override void OnAdded(Entity e) { _log.Add("+" + _name + (e == Entity ? "" : " without its entity")); }
			protected override void OnRemoved(Entity e) { _log.Add("-" + _name + (e == Entity ? "" : " without its entity")); }
		}

		[Fact]
		public void ChildrenAndComponentsKnowWhereTheyAre()
		{
			var root = new Entity();
			var child = new Entity();
			Assert.False(root.HasChildren);
			root.Children.Add(child);
			Assert.Same(root, child.Parent);
			Assert.Same(root, child.ParentEntity);
			Assert.True(root.HasChildren);
			Assert.Equal(1, root.SubNodeCount);
			Assert.Same(child, root.GetSubNode(0));
			root.Children.Remove(child);
			Assert.Null(child.ParentEntity);
			Assert.False(root.HasChildren);

			var log = new List<string>();
			Probe a = new Probe("a", log), b = new Probe("b", log), c = new Probe("c", log);
			var entity = new Entity(a, b);
			Assert.Same(entity, b.Entity);
			// Replacing slot 0 removes a before adding c, which gives "-a" then "+c" in the log.
			entity.Components[0] = c;
			entity.Components.Remove(c);
			entity.Components.Clear();
			Assert.Equal(new[] { "+a", "+b", "-a", "+c", "-c", "-b" }, log);
			Assert.Null(a.Entity);
			Assert.Null(b.Entity);
		}

		[Fact]
		public void WorldPlacementGoesThroughTheParents()
		{
			var parent = new Entity(new Transform3D { Position = new Float3(1, 2, 3), RotationQuaternion = Near.TurnY(90) });
			var child = new Entity(new Transform3D { Position = new Float3(0, 0, -5) });
			parent.Children.Add(child);
			// The parent's 90° Y turn maps local (0,0,-5) to (-5,0,0), and adding the parent
			// position (1,2,3) gives (-4,2,3).
			Near.Equal(new Float3(-4, 2, 3), child.WorldPosition);

			child.WorldPosition = new Float3(4, 5, 6);
			Near.Equal(new Float3(4, 5, 6), child.WorldPosition);
			var rotation = System.Numerics.Quaternion.CreateFromYawPitchRoll(0.3f, 0.5f, 0.2f);
			child.WorldRotationQuaternion = rotation;
			Near.SameRotation(rotation, child.WorldRotationQuaternion);

			var turned = new Entity(new Transform3D { RotationQuaternion = Near.TurnY(45) });
			// These values take unturned right as +X and forward as -Z, so a 45° Y turn gives the
			// 0.7071 parts, and up stays +Y.
			Near.Equal(new Float3(0.7071f, 0, -0.7071f), turned.WorldRight);
			Near.Equal(new Float3(0, 1, 0), turned.WorldUp);
			Near.Equal(new Float3(-0.7071f, 0, -0.7071f), turned.WorldForward);
		}
	}
}
