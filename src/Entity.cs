using Uno;
using Selvarix.Entities.Internal;
using Selvarix.Designer;
using Selvarix.Scripting;
using Selvarix.Reactive;
using Selvarix.Resources;
using Uno.Geometry;
using Uno.UX;
using Uno.Collections;
using Uno.Content.Models;
using Selvarix.Scripting.Native;

namespace Selvarix.Entities
{
	/** A node in a 3D scene graph, made of components and child entities.

	    @scene_graph
	*/
	[DefaultComponent("Selvarix.Entities.Transform3D")]
	public class Entity : Node, ICamera, INodeParent, IResourceParent
	{
		/// <summary>
		/// Created lazily with add and remove callbacks, so every insertion calls OnAdded on the
		/// child and every removal calls OnRemoved.
		/// </summary>
		[Primary]
		public System.Collections.Generic.IList<Entity> Children
		{
			get
			{
				if (_children == null)
					_children = new ObservableList<Entity>(OnChildAdded, OnChildRemoved);
				return _children;
			}
		}
		ObservableList<Entity> _children;
		/// <summary>
		/// Reads the field rather than Children so that querying an entity never allocates an empty
		/// list.
		/// </summary>
		public bool HasChildren { get { return _children != null && _children.Count > 0; } }

		/// <summary>
		/// Created lazily; adding or removing through this list calls Added or Removed on the
		/// component with this entity.
		/// </summary>
		[Components]
		public System.Collections.Generic.IList<Component> Components
		{
			get
			{
				if (_components == null)
					_components = new ObservableList<Component>(OnComponentAdded, OnComponentRemoved);
				return _components;
			}
		}
		ObservableList<Component> _components;

		/** The parent Entity, if this Entity is a child of another Entity.

		    Will be null if the entity has no parent, or has a non-Entity Node as its parent.
		*/
		[Hide]
		public Entity ParentEntity
		{
			get { return Parent as Entity; }
		}

		/**
		    The entity's absolute position.

		    This is a position in global world space.
		*/
		[Hide]
		public Float3 WorldPosition
		{
			get
			{
				Float3 scale;
				Float4 rot;
				Float3 trans;
				Matrix.Decompose(WorldTransform, out scale, out rot, out trans);
				return trans;
			}
			set
			{
				// Maps the new world position back through this entity's inverse world matrix and
				// its local matrix, giving the position relative to the parent.
				var worldInverse = Matrix.Invert(WorldTransform);
				// this value relative to the parent entity
				var toParent = Matrix.Mul(worldInverse, LocalTransform);
				Transform.Position = Vector.TransformCoordinate(value, toParent);
			}
		}

		/**
		    The entity's absolute rotation, in quaternion form.

		    This is a world-space rotation, orientation in other words.
		*/
		[Hide]
		public Float4 WorldRotationQuaternion
		{
			get
			{
				Float3 scale;
				Float4 rot;
				Float3 trans;
				Matrix.Decompose(WorldTransform, out scale, out rot, out trans);
				return rot;
			}
			set
			{
				// A root, or an entity under a non-Entity parent, uses the identity quaternion
				// (0,0,0,1) as parent rotation.
				Float4 parentRot = ParentEntity != null ? ParentEntity.WorldRotationQuaternion : new Float4(0,0,0,1);

				Float4 parentRotToRoot = Vector.Normalize(Quaternion.Invert(parentRot));

				// Removes the parent's world rotation so that the local rotation composed with it
				// gives the requested world rotation.
				Transform.RotationQuaternion = Quaternion.Mul(value,parentRotToRoot);
			}
		}

		/**
		    The entity's right vector in world space.

		    For a typical camera rotated 45 degrees about the global up vector it looks like `[0.7,0,-0.7]`.
		*/
		[Hide]
		public Float3 WorldRight
		{
			get
			{
				return Vector.Normalize(Vector.TransformNormal(new Float3(1,0,0), WorldTransform));
			}
		}

		/**
		    The entity's up vector in world space.

		    For a typical camera rotated 45 degrees about the global up vector it looks like `[0,1,0]`.
		*/
		[Hide]
		public Float3 WorldUp
		{
			get
			{
				return Vector.Normalize(Vector.TransformNormal(new Float3(0,1,0), WorldTransform));
			}
		}

		/**
		    The entity's forward vector in world space.

		    For a typical camera rotated 45 degrees about the global up vector it looks like `[-0.7,0,-0.7]`.
		*/
		[Hide]
		public Float3 WorldForward
		{
			get
			{
				// Forward is -Z in local space, matching the right-handed projection in Frustum.
				return Vector.Normalize(Vector.TransformNormal(new Float3(0,0,-1), WorldTransform));
			}
		}

		[Hide]
		public Frustum Frustum
		{
			get
			{
				// Returns the first Frustum component in order; later ones are ignored. Null when
				// there are no components.
				for (int i = 0; _components != null && i < _components.Count; ++i)
					if (_components[i] is Frustum) return (Frustum)_components[i];
				return null;
			}
		}

		[Hide]
		public Transform3D Transform
		{
			get
			{
				// Scans from the end, so the last Transform3D in Transforms wins. Null when there
				// is none.
				for (int i = Transforms.Count - 1; i >= 0; --i)
					if (Transforms[i] is Transform3D)
						return (Transform3D)Transforms[i];
				return null;
			}
		}

		[Hide]
		public MeshRenderer MeshRenderer { get; private set; }

		public override int SubNodeCount { get { return Children.Count; } }

		/// <summary>
		/// Lets any entity act as a camera: the first ICamera query adds a default Frustum (45
		/// degrees, near 1, far 1000) as a component.
		/// </summary>
		void EnsureFrustum()
		{
			if (Frustum != null) return;
			Components.Add(new Frustum());
		}

		// ICamera
		Float4x4 ICamera.ViewTransform { get { EnsureFrustum(); return Frustum.GetView(Aspect); } }
		Float4x4 ICamera.ProjectionTransform { get { EnsureFrustum(); return Frustum.GetProjection(Aspect); } }
		Float4x4 ICamera.ProjectionTransformInverse { get { EnsureFrustum(); return Frustum.GetInverseProjection(Aspect); } }
		Float4x4 ICamera.ViewProjectionTransform { get { EnsureFrustum(); return Frustum.GetViewProjection(Aspect); } }
		Float3 ICamera.WorldPosition { get { return WorldPosition; } }
		Float2 ICamera.DepthRange { get { EnsureFrustum(); return new Float2(Frustum.ZNear, Frustum.ZFar); } }
		Ray ICamera.PixelToWorldRay(Float2 pos, Float2 viewportSize) { EnsureFrustum(); return Frustum.PixelToWorldRay(pos, viewportSize); }

		/// <summary>
		/// An explicit aspect on the frustum wins; otherwise the window ratio is used, and 1 when
		/// there is no window.
		/// </summary>
		float Aspect
		{
			get
			{
				EnsureFrustum();
				if (Frustum.HasExplicitAspect)
					return Frustum.ExplicitAspect;
				
				var window = Window;
				return window != null ? window.Size.Ratio : 1;
			}
		}

		public static Entity FromModel(Model model)
		{
			return new SceneGraphBuilder(null).Build(model);
		}

		/** Creates an empty Entity. */
		public Entity() {}
		/** Creates an Entity with the given components. */
		public Entity(params Component[] initComponents)
		{
			// A null params array creates an empty entity instead of throwing.
			if (initComponents == null) return;
			for (int i = 0; i < initComponents.Length; ++i)
				Components.Add(initComponents[i]);
		}

		public event DrawHandler ComponentDraw;
		/// <summary>
		/// Components draw before children, so a parent's draw output always precedes its subtree.
		/// </summary>
		public override void Draw(DrawContext dc)
		{
			if (ComponentDraw != null)
				ComponentDraw(this, new DrawArgs(dc));
			if (HasChildren)
				for (int i = 0; i < _children.Count; ++i)
					_children[i].Draw(dc);
		}

		public event HitTestHandler ComponentHitTest;
		/// <summary>
		/// Component hit tests run before children's, in the same order as drawing.
		/// </summary>
		protected override void OnHitTest(HitTestContext htc)
		{
			if (ComponentHitTest != null)
				ComponentHitTest(this, htc);

			if (HasChildren)
				for (int i = 0; i < _children.Count; ++i)
					_children[i].HitTest(htc);
		}

		public override Node GetSubNode(int index) { return Children[index]; }

		void OnChildAdded(Entity c) { c.OnAdded(this); }
		void OnChildRemoved(Entity c) { c.OnRemoved(this); }

		void OnComponentAdded(Component c) { c.Added(this); if (c is MeshRenderer) MeshRenderer = (MeshRenderer)c; }
		void OnComponentRemoved(Component c) { c.Removed(this); if (c == MeshRenderer) MeshRenderer = null; }
	}
}
