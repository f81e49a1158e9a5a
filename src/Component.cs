namespace Selvarix.Entities
{
	/** A part of an `Entity`, added through its `Components`. */
	public abstract class Component
	{
		/** The entity the component is added to; null when it is not added. */
		public Entity Entity { get; private set; }

		internal void Added(Entity e)
		{
			Entity = e;
			OnAdded(e);
		}

		internal void Removed(Entity e)
		{
			OnRemoved(e);
			Entity = null;
		}

		protected abstract void OnAdded(Entity e);
		protected abstract void OnRemoved(Entity e);
	}
}
