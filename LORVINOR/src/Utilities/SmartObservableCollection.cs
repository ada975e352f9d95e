using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LORVINOR.Utilities;

namespace LORVINOR.Utilities
{
	/// <summary>
	/// An observable collection (based on an ObservableCollection) which adds AddRange and SetRange.
	/// It suppresses CollectionChanged events until operations are complete, so we avoid hundreds
	/// or thousands of change events when we pass in a new collection to SetRange.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class SmartObservableCollection<T> : ObservableCollection<T>
	{
		#region Fields

		private readonly IEqualityComparer<T> _comparer;

		#endregion

		#region Constructors

		/// <summary>
		/// With no comparer given, the default equality comparer for T is used.
		/// </summary>
		public SmartObservableCollection(IEqualityComparer<T> comparer = null) : base()
		{
			_comparer = comparer ?? EqualityComparer<T>.Default;
		}

		public SmartObservableCollection(IEnumerable<T> collection, IEqualityComparer<T> comparer = null)
			: base(collection)
		{
			_comparer = comparer ?? EqualityComparer<T>.Default;
		}

		public SmartObservableCollection(List<T> list, IEqualityComparer<T> comparer = null)
			: base(list)
		{
			_comparer = comparer ?? EqualityComparer<T>.Default;
		}

		#endregion

		#region Public Methods

		public virtual void AddRange(IEnumerable<T> range)
		{
			if (range == null)
			{
				return;
			}

			// Throws if a CollectionChanged handler is in the middle of changing the collection
			// again.
			CheckReentrancy();

			// The input is copied once, so a lazy sequence is only enumerated a single time.
			var items = range.ToList();
			// An empty range raises no events at all.
			if (items.Count == 0)
			{
				return;
			}

			// Adding to Items directly skips the per-item events; one Reset is raised at the end
			// instead.
			foreach (var item in items)
			{
				Items.Add(item);
			}

			// Count and the indexer are raised by hand because writing to Items directly does not
			// raise them.
			TryOnPropertyChanged(CountProperty);
			TryOnPropertyChanged(IndexerProperty);
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		private const string CountProperty = "Count";
		private const string IndexerProperty = "Item[]";

		private void TryOnPropertyChanged(string propertyName)
		{
			OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Raises PropertyChanged for a property of a derived collection (by default the calling one).
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			TryOnPropertyChanged(propertyName);
		}

		/// <summary>
		/// Null clears the collection. Unlike AddRange, an empty input still raises a Reset.
		/// </summary>
		public virtual void SetRange(IEnumerable<T> range)
		{
			CheckReentrancy();

			// The range is copied before the clear, so passing this collection's own items still
			// works.
			var items = range == null ? new List<T>() : range.ToList();

			Items.Clear();
			foreach (var item in items)
			{
				Items.Add(item);
			}

			TryOnPropertyChanged(CountProperty);
			TryOnPropertyChanged(IndexerProperty);
			OnCollectionChanged(new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
		}

		public virtual void Reset(IEnumerable<T> range)
		{
			SetRange(range);
		}

		/// <summary>
		/// A new collection holding the same items (not copies of them), with the same comparer.
		/// </summary>
		public SmartObservableCollection<T> Clone()
		{
			return new SmartObservableCollection<T>(Items.ToList(), _comparer);
		}

		#endregion
	}
}
