// Stand-ins for the UnityScript and Boo runtimes (not the real libraries): the array and the two
// operators that the compiled scripts call.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins as text.</summary>
		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		/// <summary>Compares values.</summary>
		public static bool EqualityOperator(object lhs, object rhs) => Equals(lhs, rhs);
	}
}

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> items;
		public Array() { items = new List<object>(); }
		public Array(int length) { items = new List<object>(new object[length]); }
		public Array(params object[] values) { items = new List<object>(values); }
		public int length => items.Count;
		public object this[int index] { get => items[index]; set => items[index] = value; }
		public void Add(object value) => items.Add(value);
	}
}
