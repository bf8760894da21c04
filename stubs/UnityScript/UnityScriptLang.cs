// Stand-in for the UnityScript runtime library (UnityScript.Lang.dll) that scripts converted from
// UnityScript call into: UnityScript.Lang.Array, the growable JavaScript-style array of objects
// (new Array(), Push, RemoveAt, length, indexer). Declaring UnityScript.Lang also makes the namespace
// UnityScript exist for the file that imports it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>A growable list of objects, indexed from 0.</summary>
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public Array()
		{
		}

		/// <summary>Number of elements; setting it truncates or pads with null.</summary>
		public int length
		{
			get { return items.Count; }
			set
			{
				if (value < 0)
					throw new ArgumentOutOfRangeException(nameof(value));
				if (value < items.Count)
					items.RemoveRange(value, items.Count - value);
				while (items.Count < value)
					items.Add(null);
			}
		}

		public object this[int index]
		{
			get { return items[index]; }
			set { items[index] = value; }
		}

		/// <summary>Appends a value at the end and returns the new length.</summary>
		public int Push(object value)
		{
			items.Add(value);
			return items.Count;
		}

		/// <summary>Removes the element at index; the later ones move down by one.</summary>
		public void RemoveAt(int index)
		{
			items.RemoveAt(index);
		}

		public IEnumerator GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}
}
