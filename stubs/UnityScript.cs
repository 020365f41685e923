// Stand-in for the UnityScript and Boo runtime libraries that the scripts import (no registry serves
// them): the one type they use, and an empty namespace for the import that uses nothing.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	/// <summary>A list of any values; setting an index past the end grows it.</summary>
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length => items.Count;

		public object this[int index]
		{
			get => items[index];
			set
			{
				while (items.Count <= index)
					items.Add(null);
				items[index] = value;
			}
		}
	}
}

namespace Boo.Lang.Runtime
{
}
