using Uno;
using Uno.Content.Models;

namespace Selvarix.Entities.Internal
{
	/** Builds an entity tree from a model: one entity per node. */
	class SceneGraphBuilder
	{
		readonly Material _material;

		/** A null material gives the nodes a `DefaultMaterial`. */
		public SceneGraphBuilder(Material material)
		{
			_material = material ?? new DefaultMaterial();
		}

		public Entity Build(Model model)
		{
			return Build(model.Root);
		}

		Entity Build(ModelNode node)
		{
			Float3 scale;
			Float4 rotation;
			Float3 translation;
			Matrix.Decompose(node.Transform, out scale, out rotation, out translation);

			var entity = new Entity(new Transform3D { Position = translation, RotationQuaternion = rotation });
			if (node.Drawable != null)
				entity.Components.Add(new MeshRenderer { Mesh = new Mesh(node.Drawable), Material = _material });
			foreach (var child in node.Children)
				entity.Children.Add(Build(child));
			return entity;
		}
	}
}
