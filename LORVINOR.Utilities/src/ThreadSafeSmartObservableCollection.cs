/*
 * A list that raises the same property and collection notifications as an observable collection,
 * while every access to its backing List<T> holds one private lock. Single-item changes raise
 * Item[] (and Count when the size changes) plus an Add, Remove or Replace event carrying the
 * index. AddRange, SetRange, Reset and Clear raise a single Reset event after all items change.
 * Events are raised while the lock is held, so handlers run on the changing thread and other
 * threads wait until they return. SyncRoot exposes the same lock, so callers can hold it across
 * several calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace LORVINOR.Utilities
{
    public class ThreadSafeSmartObservableCollection<T> : IList, IList<T>, INotifyCollectionChanged, INotifyPropertyChanged
	{
		#region Constructors

		public ThreadSafeSmartObservableCollection()
		{
		}

		#endregion

		#region Locking

		/// <summary>
		/// Held for every access to source and also returned by SyncRoot.
		/// </summary>
		private object collectionLock = new object();
		private List<T> source = new List<T>();

		#endregion Locking

		#region Notify property changed

		/// <summary>
		/// These helpers raise events only when a handler is attached, and every caller invokes
		/// them with collectionLock held.
		/// </summary>
		void NotifyChanged(string name)
		{
			if (PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(name));
			}
		}

		void CollectionNotifyReset()
		{
			if (CollectionChanged != null)
			{
				this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
			}
		}

		void CollectionNotify(NotifyCollectionChangedAction act, object item)
		{
			if (CollectionChanged != null)
			{
				this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(act, item));
			}
		}

		void CollectionNotify(NotifyCollectionChangedAction act, object item, int index)
		{
			if (CollectionChanged != null)
			{
				this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(act, item, index));
			}
		}

		void CollectionNotify(NotifyCollectionChangedAction act, object oldItem, object newItem)
		{
			if (CollectionChanged != null)
			{
				this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(act, oldItem, newItem));
			}
		}

		/// <summary>
		/// Argument order follows NotifyCollectionChangedEventArgs(action, newItem, oldItem,
		/// index).
		/// </summary>
		private void CollectionNotifyReplace(object newItem, object oldItem, int index)
		{
			if (CollectionChanged != null)
			{
				this.CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Replace, newItem, oldItem, index));
			}
		}

		#region INotifyCollectionChanged implementations

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		#endregion

		#region INotifyPropertyChanged implementation

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#endregion Notify property changed

		#region IList<T> implementation

		public int IndexOf(T item)
		{
			lock (this.collectionLock)
			{
				return this.source.IndexOf(item);
			}
		}

		public void Insert(int index, T item)
		{
			lock (this.collectionLock)
			{
				this.source.Insert(index, item);
				NotifyChanged("Count");
				NotifyChanged("Item[]");
				CollectionNotify(NotifyCollectionChangedAction.Add, item, index);
			}
		}

		public void RemoveAt(int index)
		{
			lock (this.collectionLock)
			{
				// A negative index is ignored; an index past the end throws from the list before
				// any event is raised.
				if (index >= 0)
				{
					var item = source[index];
					this.source.RemoveAt(index);
					NotifyChanged("Count");
					NotifyChanged("Item[]");
					CollectionNotify(NotifyCollectionChangedAction.Remove, item, index);
				}
			}
		}

		public T this[int index]
		{
			get
			{
				lock (this.collectionLock)
				{
					return this.source[index];
				}
			}
			set
			{
				lock (this.collectionLock)
				{
					// The old value is read first so the Replace event carries both items; Count
					// is not raised because the size is unchanged.
					var oldItem = this.source[index];
					this.source[index] = value;
					NotifyChanged("Item[]");
					CollectionNotifyReplace(value, oldItem, index);
				}
			}
		}
		#endregion

		#region ICollection<T> implementation

		public void Add(T item)
		{
			lock (this.collectionLock)
			{
				this.source.Add(item);
				NotifyChanged("Count");
				NotifyChanged("Item[]");
				// After the append, the new item's index is Count - 1.
				CollectionNotify(NotifyCollectionChangedAction.Add, item, this.source.Count - 1);
			}
		}

		public void Clear()
		{
			lock (this.collectionLock)
			{
				this.source.Clear();
				NotifyChanged("Count");
				NotifyChanged("Item[]");
				CollectionNotifyReset();
			}
		}

		public bool Contains(T item)
		{
			lock (this.collectionLock)
			{
				return this.source.Contains(item);
			}
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			lock (this.collectionLock)
			{
				this.source.CopyTo(array, arrayIndex);
			}
		}

		public int Count
		{
			get
			{
				lock (this.collectionLock)
				{
					return this.source.Count;
				}
			}
		}

		public bool IsReadOnly
		{
			get { return false; }
		}

		public bool Remove(T item)
		{
			lock (this.collectionLock)
			{
				// IndexOf is taken before removal so the event reports the item's former position;
				// with duplicates this is the first match, the same one List.Remove deletes.
				if (this.source.Contains(item))
				{
					var current = this.source.IndexOf(item);
					var output = this.source.Remove(item);
					if (output)
					{
						NotifyChanged("Count");
						NotifyChanged("Item[]");
						CollectionNotify(NotifyCollectionChangedAction.Remove, item, current);
					}
					return output;
				}
				return false;
			}
		}

		#endregion

		#region IEnumerable<T> implementation

		/// <summary>
		/// Only obtaining the enumerator is locked; iterating it afterwards happens outside the
		/// lock.
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			lock (this.collectionLock)
			{
				return this.source.GetEnumerator();
			}
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			lock (this.collectionLock)
			{
				return this.source.GetEnumerator();
			}
		}

		#endregion
		 
		#region IList implementation

		/// <summary>
		/// A value that cannot be cast to T makes the cast throw, which is caught and reported as
		/// -1 with nothing added.
		/// </summary>
		public int Add(object value)
		{
			lock (this.collectionLock)
			{
				try
				{
					this.source.Add((T)value);
					NotifyChanged("Count");
					NotifyChanged("Item[]");
					CollectionNotify(NotifyCollectionChangedAction.Add, value, this.source.Count - 1);
					return this.source.Count - 1;
				}
				catch
				{
					return -1;
				}
			}
		}

		/// <summary>
		/// A value that cannot be cast to T reports false instead of throwing.
		/// </summary>
		public bool Contains(object value)
		{
			lock (this.collectionLock)
			{
				try
				{
					return this.source.Contains((T)value);
				}
				catch
				{
					return false;
				}
			}
		}

		/// <summary>
		/// A value that cannot be cast to T reports -1 instead of throwing.
		/// </summary>
		public int IndexOf(object value)
		{
			lock (this.collectionLock)
			{
				try
				{
					return this.source.IndexOf((T)value);
				}
				catch
				{
					return -1;
				}
			}
		}

		public void Insert(int index, object value)
		{
			lock (this.collectionLock)
			{
				// Unlike Add(object), a bad cast here throws to the caller.
				this.source.Insert(index, (T)value);
				NotifyChanged("Count");
				NotifyChanged("Item[]");
				CollectionNotify(NotifyCollectionChangedAction.Add, value, index);
			}
		}

		public void Remove(object value)
		{
			lock (this.collectionLock)
			{
				// A bad cast throws; a value that is not present is ignored without an event.
				var current = this.source.IndexOf((T)value);
				if (current >= 0)
				{
					this.source.RemoveAt(current);
					NotifyChanged("Count");
					NotifyChanged("Item[]");
					CollectionNotify(NotifyCollectionChangedAction.Remove, value, current);
				}
			}
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		/// <summary>
		/// Non-generic indexer; the setter's cast throws for values that are not T.
		/// </summary>
		object IList.this[int index]
		{
			get
			{
				lock (this.collectionLock)
				{
					return this.source[index];
				}
			}
			set
			{
				lock (this.collectionLock)
				{
					var oldItem = this.source[index];
					this.source[index] = (T)value;
					NotifyChanged("Item[]");
					CollectionNotifyReplace(value, oldItem, index);
				}
			}
		}

		#endregion

		#region ICollection implementation

		public void CopyTo(Array array, int index)
		{
			lock (this.collectionLock)
			{
				// Only a T[] array works here; other array types fail at the cast.
				this.source.CopyTo((T[])array, index);
			}
		}

		public bool IsSynchronized
		{
			// Reports true because every member takes collectionLock.
			get { return true; }
		}

		public object SyncRoot
		{
			get { return this.collectionLock; }
		}

		#endregion

		#region ThreadSafeSmartObservableCollection implementation

		/// <summary>
		/// Items are appended with no per-item events, followed by one Reset; an empty range still
		/// raises all three notifications.
		/// </summary>
		public virtual void AddRange(IEnumerable<T> range)
		{
			lock (this.collectionLock)
			{
				// ... Add items to inner list collection.
				foreach (var item in range)
				{
					this.source.Add(item);
				}

				// ... Notify changes.
				NotifyChanged("Count");
				NotifyChanged("Item[]");
				CollectionNotifyReset();
			}
		}

		/// <summary>
		/// Remove all existing items and add the new data.
		/// </summary>
		public virtual void SetRange(IEnumerable<T> range)
		{
			// Replaces the contents with range, in range's order, under one lock, and raises only
			// a Reset.
			lock (this.collectionLock)
			{
				var oldItems = this.source.Except(range).ToList();
				var newItems = range.Except(this.source).ToList();

				// ... Clear items to inner list collection.
				this.source.Clear();


				// ... Add items to inner list collection.
				foreach (var item in range)
				{
					this.source.Add(item);
				}

				// ... Notify changes.
				NotifyChanged("Count");
				NotifyChanged("Item[]");
				CollectionNotifyReset();
			}
		}

		/// <summary>
		/// Clears, then calls AddRange, which re-enters the lock on the same thread; only AddRange
		/// notifies, so both steps produce a single Reset.
		/// </summary>
		public virtual void Reset(IEnumerable<T> range)
		{
			lock (this.collectionLock)
			{
				this.source.Clear();
				AddRange(range);
			}
		}

		#endregion

	}
}
