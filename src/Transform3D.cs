using Uno;
using Selvarix.Designer;

namespace Selvarix.Entities
{
	/** Places its entity relative to the parent: rotated, then moved. */
	[ComponentOf("Selvarix.Entities.Entity")]
	public class Transform3D : Component, ITransform
	{
		Float3 _Position;
		Float4 _RotationQuaternion = new Float4(0,0,0,1);

		public Float3 Position { get { return _Position; } set { _Position = value; } }
		/** Identity (0,0,0,1) by default. */
		public Float4 RotationQuaternion { get { return _RotationQuaternion; } set { _RotationQuaternion = value; } }

		/** The rotation, then the translation. */
		public Float4x4 Matrix
		{
			get { return Uno.Matrix.Mul(Uno.Matrix.RotationQuaternion(RotationQuaternion), Uno.Matrix.Translation(Position)); }
		}

		protected override void OnAdded(Entity e) { e.Transforms.Add(this); }
		protected override void OnRemoved(Entity e) { e.Transforms.Remove(this); }
	}
}
