/*
 * Wraps a private List<T> behind one lock object and exposes it through both IList<T> and
 * non-generic IList, raising Count and indexer property changes and collection-change events. Each
 * change mutates the list while holding the lock and captures there any index or replaced item it
 * needs. It then releases the lock before raising events, so handlers run unlocked and may see the
 * list already changed again by another thread. Bulk changes raise one Reset event instead of one
 * per item.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using LORVINOR.Utilities;

namespace LORVINOR.Utilities
{
	/// <summary>
	/// Thread-safe version of SmartObservableCollection. All members are wrapped by "lock" statements
	/// so two threads can't corrupt the collection by accessing it at the same time and also so
	/// a thread can't iterate over the collection while another is changing it.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public partial class ThreadSafeSmartObservableCollection<T> : IList, IList<T>, INotifyCollectionChanged, INotifyPropertyChanged
	{
		object collectionLock = new object();
		List<T> source = new List<T>();
		/*INotifyCollectionChanged*/
		public event NotifyCollectionChangedEventHandler CollectionChanged;
		/*INotifyPropertyChanged*/
		public event PropertyChangedEventHandler PropertyChanged;

		void NotifyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}

		void CollectionNotifyReset()
		{
			CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		void CollectionNotify(NotifyCollectionChangedAction act, object item, int index)
		{
			CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(act, item, index));
		}

		void CollectionNotify(NotifyCollectionChangedAction act, object oldItem, object newItem)
		{
			// The event-args constructor takes the new item before the old one, hence the swapped
			// order.
			CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(act, newItem, oldItem));
		}

		/*IList<T>*/

		public void Insert(int index, T item)
		{
			lock (collectionLock)
			{
				source.Insert(index, item);
			}

			NotifyChanged("Count");
			NotifyChanged("Item[]");
			CollectionNotify(NotifyCollectionChangedAction.Add, item, index);
		}

		public void RemoveAt(int index)
		{
			T item;
			lock (collectionLock)
			{
				// Read under the same lock as the removal, so the event names the item actually
				// removed; an invalid index throws before any event.
				item = source[index];
				source.RemoveAt(index);
			}

			NotifyChanged("Count");
			NotifyChanged("Item[]");
			CollectionNotify(NotifyCollectionChangedAction.Remove, item, index);
		}

		public T this[int index]
		{
			get
			{
				lock (collectionLock)
				{
					return source[index];
				}
			}
			set
			{
				T oldItem;
				lock (collectionLock)
				{
					oldItem = source[index];
					source[index] = value;
				}

				NotifyChanged("Item[]");
				CollectionNotify(NotifyCollectionChangedAction.Replace, (object)oldItem, (object)value);
			}
		}

		public void Add(T item)
		{
			int index;
			lock (collectionLock)
			{
				// Taken under the lock so the reported index is where this item landed, even with
				// concurrent adds.
				index = source.Count;
				source.Add(item);
			}

			NotifyChanged("Count");
			NotifyChanged("Item[]");
			CollectionNotify(NotifyCollectionChangedAction.Add, item, index);
		}

		public void Clear()
		{
			lock (collectionLock)
			{
				source.Clear();
			}

			NotifyChanged("Count");
			NotifyChanged("Item[]");
			CollectionNotifyReset();
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			lock (collectionLock)
			{
				source.CopyTo(array, arrayIndex);
			}
		}

		public int Count
		{
			get
			{
				lock (collectionLock)
				{
					return source.Count;
				}
			}
		}
		public bool IsFixedSize
		{
			get { return false; }
		}
		public bool IsReadOnly
		{
			get { return false; }
		}
		public bool IsSynchronized
		{
			get { return true; }
		}
		/// <summary>
		/// The same object every member locks, so code that locks SyncRoot blocks all access to the
		/// list.
		/// </summary>
		public object SyncRoot
		{
			get { return collectionLock; }
		}

		public void Insert(int index, object value)
		{
			// Throws if value is not a T.
			Insert(index, (T)value);
		}

		public void Remove(object value)
		{
			// A value that is not a T is ignored.
			if (value is T item)
			{
				Remove(item);
			}
		}

		object IList.this[int index]
		{
			get
			{
				return this[index];
			}
			set
			{
				this[index] = (T)value;
			}
		}

		public void CopyTo(Array array, int index)
		{
			lock (collectionLock)
			{
				((ICollection)source).CopyTo(array, index);
			}
		}
		public virtual void AddRange(IEnumerable<T> range)
		{
			if (range == null)
			{
				return;
			}

			lock (collectionLock)
			{
				// The range is enumerated while the lock is held; an empty range still raises the
				// notifications.
				source.AddRange(range);
			}

			NotifyChanged("Count");
			NotifyChanged("Item[]");
			CollectionNotifyReset();
		}

		public virtual void SetRange(IEnumerable<T> range)
		{
			lock (collectionLock)
			{
				// Copied before clearing so the replacement happens in one locked step; null
				// leaves the list empty.
				var items = range == null ? new List<T>() : range.ToList();
				source.Clear();
				source.AddRange(items);
			}

			NotifyChanged("Count");
			NotifyChanged("Item[]");
			CollectionNotifyReset();
		}

		public virtual void Reset(IEnumerable<T> range)
		{
			SetRange(range);
		}
	}
}
