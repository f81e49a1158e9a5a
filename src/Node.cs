using System.Collections.Generic;
using Uno;

namespace Selvarix
{
	/** A node in a tree that is drawn and hit tested. */
	public abstract class Node
	{
		public Node Parent { get; private set; }

		protected void OnAdded(Node parent) { Parent = parent; }
		protected void OnRemoved(Node parent) { Parent = null; }

		public virtual int SubNodeCount { get { return 0; } }
		public virtual Node GetSubNode(int index) { return null; }

		public virtual void Draw(DrawContext dc) {}

		public void HitTest(HitTestContext htc) { OnHitTest(htc); }
		protected virtual void OnHitTest(HitTestContext htc) {}

		/** The node's transforms, applied in order. */
		public IList<ITransform> Transforms { get { return _transforms; } }
		readonly List<ITransform> _transforms = new List<ITransform>();

		/** The product of `Transforms` in order; the identity when there are none. */
		public Float4x4 LocalTransform
		{
			get
			{
				var m = Float4x4.Identity;
				foreach (var t in _transforms)
					m = Matrix.Mul(m, t.Matrix);
				return m;
			}
		}

		/** The local transform, then the parent's world transform. */
		public Float4x4 WorldTransform
		{
			get { return Parent != null ? Matrix.Mul(LocalTransform, Parent.WorldTransform) : LocalTransform; }
		}

		public Float4x4 WorldTransformInverse { get { return Matrix.Invert(WorldTransform); } }

		/** The window the tree is shown in: set on the root by its caller, read through the parents. */
		public Window Window
		{
			get { return _window ?? (Parent != null ? Parent.Window : null); }
			set { _window = value; }
		}
		Window _window;
	}

	/** One of a node's transforms. */
	public interface ITransform
	{
		Float4x4 Matrix { get; }
	}

	public interface INodeParent {}
}
