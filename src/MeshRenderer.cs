/*
 * Component that, while added, draws on its entity's ComponentDraw event by handing its mesh and
 * the entity's world transform to its material.
 */
using Selvarix.Designer;

namespace Selvarix.Entities
{
	/** Draws its `Mesh` with its `Material` at its entity's world transform. */
	[ComponentOf("Selvarix.Entities.Entity")]
	public class MeshRenderer : Component
	{
		Mesh _Mesh;
		Material _Material;

		public Mesh Mesh { get { return _Mesh; } set { _Mesh = value; } }
		public Material Material { get { return _Material; } set { _Material = value; } }

		protected override void OnAdded(Entity e) { e.ComponentDraw += OnDraw; }
		protected override void OnRemoved(Entity e) { e.ComponentDraw -= OnDraw; }

		void OnDraw(object sender, DrawArgs args)
		{
			// Mesh and Material are read at each draw, so later changes apply.
			Material.Draw(Mesh, Entity.WorldTransform);
		}
	}
}
