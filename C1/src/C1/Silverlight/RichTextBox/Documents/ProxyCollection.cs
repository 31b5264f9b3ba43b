/*
 * Presents only the elements of type T from an underlying list of text elements as a list of its
 * own, with positions counted among those T elements alone. Reads filter the base list each time
 * through EnumerateT, so counting, indexing and enumerating always reflect the current base list.
 * Writes go straight to the base list, and TransformIndex maps their positions. Elements of other
 * types keep their places and are never exposed here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace C1.Silverlight.RichTextBox.Documents
{
	/// <summary>
	/// The class serves as proxy colletion to some base colletions.
	/// Sample, class <see cref="C1FlowDocument"/> exposes the colletion of Block elements as colletion of <see cref="C1Paragraph"/>.
	/// ProxyCollection filters not approriate elements and transforms indices.
	/// </summary>
	public class ProxyCollection<T> : IList<T>, IList where T : C1TextElement
	{
		/// <summary>
		/// Held by reference, so changes made to the base list elsewhere show up here at once.
		/// </summary>
		private IList<C1TextElement> _list;

		internal ProxyCollection(IList<C1TextElement> list)
		{
			_list = list;
		}

		public int IndexOf(T item)
		{
			int index = 0;
			// Positions count T elements only, matching the indexer and Count.
			foreach (var el in EnumerateT())
			{
				if (el == item)
					return index;
				index++;
			}
			return -1;
		}

		public void Insert(int index, T item)
		{
			_list.Insert(TransformIndex(index), item);
		}

		public void RemoveAt(int index)
		{
			_list.RemoveAt(TransformIndex(index));
		}

		public T this[int index]
		{
			get
			{
				return EnumerateT().ElementAt(index);
			}
			set
			{
				_list[TransformIndex(index)] = value;
			}
		}

		public void Add(T item)
		{
			_list.Add(item);
		}

		public void Clear()
		{
			if (_list.All(lel => lel is T))
			{
				// There is not any difference for our eleemnts. T is the only element.
				_list.Clear();
			}
			else
			{
				// We should care about others.
				var clear_list = EnumerateT().ToList();
				// The T elements are copied out first because removing from _list while
				// enumerating it would break the enumeration.
				foreach (var el in clear_list)
				{
					_list.Remove(el);
				}
			}
		}

		public bool Contains(T item)
		{
			return _list.Contains(item);
		}

		public void CopyTo(T[] array, int arrayIndex)
		{
			EnumerateT().ToList().CopyTo(array, arrayIndex);
		}

		public int Count
		{
			get { return EnumerateT().Count(); }
		}

		public bool IsReadOnly
		{
			get { return _list.IsReadOnly; }
		}

		public bool Remove(T item)
		{
			return _list.Remove(item);
		}

		public IEnumerator<T> GetEnumerator()
		{
			return EnumerateT().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private IEnumerable<T> EnumerateT()
		{
			return _list.Where(el => el is T).Cast<T>();
		}

		/// <summary>
		/// Maps a position among T elements to a base position by counting index down at each T.
		/// Example with base [T, X, T]: index 1 is found at base 2, while index 2 runs past the end
		/// with index at 0 and yields 3, the append position, so inserting at Count adds at the
		/// end.
		/// </summary>
		private int TransformIndex(int index)
		{
			int baseIndex = 0;
			foreach (var el in _list)
			{
				if (el is T)
				{
					if (index == 0)
						return baseIndex;
					index--;
				}
				baseIndex++;
			}
			// Past the last T, the remaining index is added to the base count.
			return _list.Count + index;
		}

		#region IList imlementation

		public int Add(object value)
		{
			if (value is T)
			{
				Add((T)value);
			}
			return Count - 1;
		}

		public bool Contains(object value)
		{
			return value is T && Contains((T)value);
		}

		public int IndexOf(object value)
		{
			return value is T ? IndexOf((T)value) : -1;
		}

		public void Insert(int index, object value)
		{
			if (value is T)
			{
				Insert(index, (T)value);
			}
		}

		public bool IsFixedSize
		{
			get { return false; }
		}

		public void Remove(object value)
		{
			if (value is T)
			{
				Remove((T)value);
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
				if (value is T)
				{
					this[index] = (T)value;
				}
			}
		}

		public void CopyTo(Array array, int index)
		{
			if (array == null)
				throw new ArgumentNullException("array");
			// Count and the indexer each filter the base list again, so this loop costs quadratic
			// time in the base list size.
			for (int i = 0; i < Count; i++)
			{
				array.SetValue(this[i], index + i);
			}
		}

		public bool IsSynchronized
		{
			get { return false; }
		}

		public object SyncRoot
		{
			get { return null; }
		}
		#endregion
	}
}
