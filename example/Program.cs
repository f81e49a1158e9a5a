/*
 * Builds a small scene by hand and prints what it yields. The scene is a turned camera entity with
 * a child mesh, and a root that holds the lights and the window. It draws the scene once, reaching
 * the mesh only through the child's MeshRenderer, which passes the mesh and its world transform to
 * ReportingMaterial. It then prints the child's world placement, a pick ray through the screen
 * centre with the projection's aspect, each light through a visitor, the mesh's bounds and
 * batches, and an entity tree built from a model.
 */
using System;
using System.Linq;
using System.Numerics;
using Selvarix;
using Selvarix.Entities;
using Uno;
using Uno.Content.Models;
using Uno.Graphics;

// The caller's part: a window, a material that reports what it is asked to draw, a light visitor.
class ReportingMaterial : Material
{
	public override bool Draw(Mesh m, Float4x4 transform)
	{
		// Counts the drawable's source vertices, not those of any batch; the translation row of
		// the world transform is where the mesh ends up.
		Console.WriteLine($"material asked to draw a mesh of {m.Drawable.Mesh.Positions.Length} vertices at {((Matrix4x4)transform).Translation}");
		return true;
	}
}

class PrintingVisitor : ILightVisitor
{
	static void Print(string type, Light light) { Console.WriteLine($"light: {type}, colour {(Vector3)light.Color}, range {light.Range}"); }

	public void Visit(Light light) { Print("Light", light); }
	public void Visit(DirectionalLight light) { Print("DirectionalLight", light); }
	public void Visit(EnvironmentLight light) { Print("EnvironmentLight", light); }
	public void Visit(PointLight light) { Print("PointLight", light); }
	public void Visit(SpotLight light) { Print("SpotLight", light); }
}

static class Program
{
	static void Main()
	{
		var turn = System.Numerics.Quaternion.CreateFromAxisAngle(Vector3.UnitY, MathF.PI / 4);
		var camera = new Entity(new Transform3D { Position = new Float3(0, 1, 10), RotationQuaternion = turn }, new Frustum());
		var indexed = new ModelMesh(new[] { new Float3(0, 0, 0), new Float3(1, 0, 0), new Float3(0, 2, 0), new Float3(1, 2, -1) },
			new ModelIndices(IndexType.UInt, new[] { 0, 1, 2, 2, 1, 3 }));
		var mesh = new Mesh(new ModelDrawable(indexed));
		var child = new Entity(new Transform3D { Position = new Float3(0, 0, -5) }, new MeshRenderer { Mesh = mesh, Material = new ReportingMaterial() });
		camera.Children.Add(child);
		var lights = new Light[] { new PointLight(), new SpotLight(), new DirectionalLight(), new EnvironmentLight() };
		var root = new Entity(lights);
		root.Children.Add(camera);
		root.Window = new Window(new Float2(800, 600));

		root.Draw(new DrawContext());
		// Worked: the child's (0,0,-5) turned 45° about Y becomes about (-3.54,0,-3.54), then the
		// camera's (0,1,10) moves it to about (-3.54,1,6.46).
		Console.WriteLine($"child world position {(Vector3)child.WorldPosition}, forward {(Vector3)child.WorldForward}");

		ICamera view = camera;
		var ray = view.PixelToWorldRay(new Float2(400, 300), new Float2(800, 600));
		var projection = (Matrix4x4)view.ProjectionTransform;
		// M11 is focal length over aspect and M22 is focal length, so their ratio is the aspect:
		// 800/600, about 1.33, taken from the root's window.
		Console.WriteLine($"pick ray through the centre: from {(Vector3)ray.Position} along {(Vector3)ray.Direction}; aspect {projection.M22 / projection.M11}");

		var visitor = new PrintingVisitor();
		// The loop variable is typed Light, so a direct Visit call would always pick Visit(Light);
		// Accept lets each light reach its own overload.
		foreach (var light in lights)
			light.Accept(visitor);

		Console.WriteLine($"mesh bounding box {(Vector3)mesh.BoundingBox.Minimum} to {(Vector3)mesh.BoundingBox.Maximum}");
		foreach (var batch in mesh.Batches.Select(b => b.Mesh))
			Console.WriteLine($"batch: {batch.Positions.Length} vertices, {batch.Indices.Values.Length / 3} triangles, {batch.Indices.Type} indices");

		var model = new Model(new ModelNode(Float4x4.Identity, null,
			new ModelNode(Matrix4x4.CreateFromQuaternion(turn) * Matrix4x4.CreateTranslation(2, 0, 0), new ModelDrawable(indexed))));
		Print(Entity.FromModel(model), "");
	}

	static void Print(Entity entity, string indent)
	{
		var renderer = entity.MeshRenderer;
		Console.WriteLine($"{indent}entity at {(Vector3)entity.Transform.Position}, rotation {(System.Numerics.Quaternion)entity.Transform.RotationQuaternion}"
			+ (renderer != null ? $", {renderer.Material.GetType().Name} on a mesh of {renderer.Mesh.Drawable.Mesh.Positions.Length} vertices" : ""));
		foreach (var child in entity.Children)
			Print(child, indent + "  ");
	}
}
