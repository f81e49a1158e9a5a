/*
 * Collection that reports membership changes through two callbacks given at construction, each
 * called after the base list has changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Selvarix.Reactive
{
	/** A list that calls `added` for each item that enters it and `removed` for each that leaves. */
	public class ObservableList<T> : Collection<T>
	{
		readonly Action<T> _added;
		readonly Action<T> _removed;

		public ObservableList(Action<T> added, Action<T> removed)
		{
			_added = added;
			_removed = removed;
		}

		protected override void InsertItem(int index, T item)
		{
			base.InsertItem(index, item);
			_added(item);
		}

		/// <summary>
		/// A replaced item is reported removed before the new one is reported added.
		/// </summary>
		protected override void SetItem(int index, T item)
		{
			var old = this[index];
			base.SetItem(index, item);
			_removed(old);
			_added(item);
		}

		protected override void RemoveItem(int index)
		{
			var old = this[index];
			base.RemoveItem(index);
			_removed(old);
		}

		protected override void ClearItems()
		{
			// Copied first so each former item is reported after the list is already empty.
			var old = new List<T>(this);
			base.ClearItems();
			foreach (var item in old)
				_removed(item);
		}
	}
}
