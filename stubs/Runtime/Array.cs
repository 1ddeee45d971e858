// Stand-in for the UnityScript runtime's dynamic array (UnityScript.Lang.Array), written for this project
// from the game's calls: a growable list of objects with the JavaScript-style members the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace UnityScript.Lang
{
	// IList lets LitJson's JsonMapper.ToJson write an Array as a JSON array (the request command is one).
	public class Array : IList
	{
		public delegate int Comparison(object lhs, object rhs);

		private List<object> items;

		public Array()
		{
			items = new List<object>();
		}

		// new Array(n) gives n empty (null) slots: the callers fill [0..n-1] and read length back.
		public Array(int capacity)
		{
			if (capacity < 0) throw new ArgumentOutOfRangeException("capacity");
			items = new List<object>(capacity);
			for (int i = 0; i < capacity; i++) items.Add(null);
		}

		public Array(params object[] items)
		{
			this.items = (items == null) ? new List<object>() : new List<object>(items);
		}

		// A built-in array (int[], string[], ...) converts to a new Array holding its elements.
		public static implicit operator Array(System.Array builtin)
		{
			if (builtin == null) return null;
			Array array = new Array();
			foreach (object item in builtin) array.items.Add(item);
			return array;
		}

		public int length
		{
			get { return items.Count; }
		}

		// Reading past the end throws; writing past the end grows the array, filling the gap with null.
		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				if (index < 0) throw new ArgumentOutOfRangeException("index");
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void Add(object value)
		{
			items.Add(value);
		}

		// Appends at the end and returns the new length.
		public int push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		// Removes and returns the last element; null when the array is empty.
		public object pop()
		{
			if (items.Count == 0) return null;
			int last = items.Count - 1;
			object value = items[last];
			items.RemoveAt(last);
			return value;
		}

		// Removes and returns the first element; null when the array is empty.
		public object shift()
		{
			if (items.Count == 0) return null;
			object value = items[0];
			items.RemoveAt(0);
			return value;
		}

		// Removes deleteCount elements from start (a negative start counts from the end), inserts the given
		// items there, and returns the removed elements.
		public Array splice(int start, int deleteCount, params object[] insert)
		{
			int count = items.Count;
			if (start < 0) start = Math.Max(count + start, 0);
			if (start > count) start = count;
			if (deleteCount < 0) deleteCount = 0;
			if (deleteCount > count - start) deleteCount = count - start;
			Array removed = new Array(items.GetRange(start, deleteCount).ToArray());
			items.RemoveRange(start, deleteCount);
			if (insert != null && insert.Length > 0) items.InsertRange(start, insert);
			return removed;
		}

		// Sorts in place by the comparison; equal elements keep their order.
		public void sort(Comparison comparison)
		{
			if (comparison == null) throw new ArgumentNullException("comparison");
			object[] src = items.ToArray();
			object[] tmp = new object[src.Length];
			MergeSort(src, tmp, 0, src.Length, comparison);
			items = new List<object>(src);
		}

		private static void MergeSort(object[] a, object[] tmp, int lo, int hi, Comparison cmp)
		{
			if (hi - lo < 2) return;
			int mid = (lo + hi) / 2;
			MergeSort(a, tmp, lo, mid, cmp);
			MergeSort(a, tmp, mid, hi, cmp);
			int i = lo, j = mid, k = lo;
			while (i < mid && j < hi)
			{
				if (cmp(a[j], a[i]) < 0) tmp[k++] = a[j++];
				else tmp[k++] = a[i++];
			}
			while (i < mid) tmp[k++] = a[i++];
			while (j < hi) tmp[k++] = a[j++];
			System.Array.Copy(tmp, lo, a, lo, hi - lo);
		}

		// The elements joined by commas, null as empty, as in JavaScript.
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < items.Count; i++)
			{
				if (i > 0) sb.Append(',');
				if (items[i] != null) sb.Append(items[i].ToString());
			}
			return sb.ToString();
		}

		public IEnumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		// Walks the array by index, so the loop body may change it; UnityRuntimeServices.Update writes the
		// loop variable back through WriteBack.
		internal sealed class Enumerator : IEnumerator
		{
			private readonly Array array;
			private int index = -1;

			internal Enumerator(Array array)
			{
				this.array = array;
			}

			public object Current
			{
				get
				{
					if (index < 0 || index >= array.items.Count) throw new InvalidOperationException();
					return array.items[index];
				}
			}

			public bool MoveNext()
			{
				if (index < array.items.Count) index++;
				return index < array.items.Count;
			}

			public void Reset()
			{
				index = -1;
			}

			internal void WriteBack(object value)
			{
				if (index >= 0 && index < array.items.Count) array.items[index] = value;
			}
		}

		// IList, for code that treats the array as a plain collection (LitJson's writer).
		int IList.Add(object value) { items.Add(value); return items.Count - 1; }
		void IList.Clear() { items.Clear(); }
		bool IList.Contains(object value) { return items.Contains(value); }
		int IList.IndexOf(object value) { return items.IndexOf(value); }
		void IList.Insert(int index, object value) { items.Insert(index, value); }
		void IList.Remove(object value) { items.Remove(value); }
		void IList.RemoveAt(int index) { items.RemoveAt(index); }
		bool IList.IsFixedSize { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		int ICollection.Count { get { return items.Count; } }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
		void ICollection.CopyTo(System.Array array, int index) { ((ICollection)items).CopyTo(array, index); }
	}
}
