using System;
using System.Collections;
using System.Windows.Forms;

using Microsoft.Win32;

namespace System.Linq
{
	/// <summary>
	/// Stands in for the framework query helpers. Most methods run at once, while Cast, Distinct,
	/// Select and Where are iterators that run only when enumerated.
	/// </summary>
	internal static class Enumerable
	{
		/// <summary>
		/// Determines whether any element of a sequence satisfies a condition.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool Any<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate)
		{
			// The source check comes before the predicate check, so a call with both null reports
			// the source.
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			if (predicate == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40800));

			// This stops at the first match. An empty sequence gives false without calling the
			// predicate.
			foreach (TSource b in source)
				if (predicate(b))
					return true;

			return false;
		}
		
		/// <summary>
		/// Casts the elements of the input sequence to the specified type.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.Collections.Generic.IEnumerable<TResult> Cast<TResult>(this global::System.Collections.IEnumerable source)
		{
			// Each element is cast while enumerating. An element of the wrong type throws
			// InvalidCastException at that point, not when Cast is called.
			foreach (object item in source)
				yield return (TResult) item;
		}
		
		/// <summary>
		/// Determines whether a sequence contains a specified element by using the default EqualityComparer{T}.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool Contains<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, TSource value)
		{
			// The default equality comparer is used, so the check stops at the first match. An empty sequence
			// gives false.
			foreach (TSource b in source)
				if (global::System.Collections.Generic.EqualityComparer<TSource>.Default.Equals(b, value))
					return true;

			return false;
		}
		
		/// <summary>
		/// Returns the number of elements in a sequence.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Count<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			// Both collection interfaces are tried so that Count is read directly without
			// enumerating. Any other sequence falls back to counting one by one.
			global::System.Collections.Generic.ICollection<TSource> a = source as global::System.Collections.Generic.ICollection<TSource>;

			if (!(a == null))
				return a.Count;

			global::System.Collections.ICollection b = source as global::System.Collections.ICollection;

			if (!(b == null))
				return b.Count;

			int c = 0;

			foreach (TSource h in source)
				++c;

			return c;
		}
		
		/// <summary>
		/// Removes duplicates.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.Collections.Generic.IEnumerable<TSource> Distinct<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source)
		{
			// The Hashtable compares elements through object Equals and GetHashCode, boxing value
			// types. The first occurrence is kept, and the original order is preserved.
			global::System.Collections.Hashtable seen = new global::System.Collections.Hashtable();
			bool seenNull = false;

			foreach (TSource item in source)
			{
				if (item == null ? seenNull : seen.ContainsKey(item))
					continue;

				if (item == null)
					seenNull = true;
				else
					seen.Add(item, null);

				yield return item;
			}
		}
		
		/// <summary>
		/// Returns the first element of a sequence.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TSource First<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			// An IList is read by index, which avoids creating an enumerator.
			global::System.Collections.Generic.IList<TSource> a = source as global::System.Collections.Generic.IList<TSource>;

			if (a != null)
			{
				if (a.Count > 0)
					return a[0];
			}
			else
				using (global::System.Collections.Generic.IEnumerator<TSource> b = source.GetEnumerator())
					if (b.MoveNext())
						return b.Current;

			// This is reached for an empty list or an empty enumerated sequence.
			throw new global::System.InvalidOperationException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40822));
		}
		
		/// <summary>
		/// Returns the first element in a sequence that satisfies a specified condition.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TSource First<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			if (predicate == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40800));

			foreach (TSource b in source)
				if (predicate(b))
					return b;

			// This is reached when no element satisfies the predicate, including when the sequence
			// is empty.
			throw new global::System.InvalidOperationException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40848));
		}
		
		/// <summary>
		/// Returns the first element of a sequence, or a default value if the sequence contains no elements.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TSource FirstOrDefault<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			// This uses the same list fast path as First. For an empty source it returns the
			// default instead of throwing, for example 0 for int or null for a reference type.
			global::System.Collections.Generic.IList<TSource> a = source as global::System.Collections.Generic.IList<TSource>;

			if (a != null)
			{
				if (a.Count > 0)
					return a[0];
			}
			else
				using (global::System.Collections.Generic.IEnumerator<TSource> b = source.GetEnumerator())
					if (b.MoveNext())
						return b.Current;

			return default(TSource);
		}
		
		/// <summary>
		/// Returns the first element of the sequence that satisfies a condition or a default value if no such element is found.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TSource FirstOrDefault<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			if (predicate == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40800));

			foreach (TSource b in source)
				if (predicate(b))
					return b;

			// A default result cannot be told apart from a matching element equal to the default.
			return default(TSource);
		}
		
		/// <summary>
		/// Returns the minimum value in a generic sequence.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TSource Min<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			global::System.Collections.Generic.Comparer<TSource> a = global::System.Collections.Generic.Comparer<TSource>.Default;
			TSource b = default(TSource);

			// The default is null only for reference and nullable types. Then null elements are
			// skipped and an empty or all-null sequence returns null instead of throwing. For
			// example, {3, null, 1} gives 1.
			if (b == null)
			{
				foreach (TSource h in source)
					if (h != null && (b == null || a.Compare(h, b) < 0))
						b = h;

				return b;
			}
			else
			{
				// For value types the default, such as 0, could be a real element, so a flag marks
				// whether any element was seen. Without it, {5, 7} would wrongly give 0.
				bool c = false;

				foreach (TSource i in source)
					if (c)
					{
						if (a.Compare(i, b) < 0)
							b = i;
					}
					else
					{
						b = i;
						c = true;
					}

				if (c)
					return b;
			}

			// This is reached only for a value type with an empty sequence.
			throw new global::System.InvalidOperationException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40822));
		}
		
		/// <summary>
		/// Returns the maximum value in a generic sequence.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TSource Max<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			global::System.Collections.Generic.Comparer<TSource> a = global::System.Collections.Generic.Comparer<TSource>.Default;
			TSource b = default(TSource);

			// This mirrors Min: with a nullable or reference type, nulls are ignored and an empty
			// sequence returns null.
			if (b == null)
			{
				foreach (TSource h in source)
					if (h != null && (b == null || a.Compare(h, b) > 0))
						b = h;

				return b;
			}
			else
			{
				// The flag keeps the default value out of the result. For {-4, -2}, the answer is
				// -2 and not 0.
				bool c = false;

				foreach (TSource i in source)
					if (c)
					{
						if (a.Compare(i, b) > 0)
							b = i;
					}
					else
					{
						b = i;
						c = true;
					}

				if (c)
					return b;
			}

			throw new global::System.InvalidOperationException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40822));
		}
		
		/// <summary>
		/// Sorts the elements of a sequence in ascending order of the keys returned by the user-supplied lambda.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.Collections.Generic.IEnumerable<TSource> OrderBy<TSource, TKey>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, TKey> keySelector)
		{
			// Keys go into a SortedDictionary, so they must be unique. A second element with an
			// equal key makes Add throw ArgumentException. A null key also throws, so this sort
			// suits only sequences with distinct keys. It runs at once, unlike Where and Select.
			global::System.Collections.Generic.SortedDictionary<TKey, TSource> a = new global::System.Collections.Generic.SortedDictionary<TKey, TSource>();

			foreach (TSource c in source)
				a.Add(keySelector(c), c);

			// Values come back in ascending key order. For example, keys 5, 2, 9 give the elements
			// for 2, 5, 9.
			return a.Values;
		}
		
		/// <summary>
		/// Projects each element of a sequence into a new form.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.Collections.Generic.IEnumerable<TResult> Select<TSource, TResult>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, TResult> selector)
		{
			// This is an iterator, so the null check runs on the first MoveNext and not when
			// Select is called.
			if (selector == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(41920));

			foreach (TSource item in source)
				yield return selector(item);
		}
		
		/// <summary>
		/// Returns the only element of a sequence that satisfies a specified condition; this method throws an exception if no element or more than one element satisfies the condition.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TSource Single<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			if (predicate == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40800));

			TSource a = default(TSource);
			// Every match is counted, so the whole sequence is always read, even after a second
			// match is found. One message is used for no match and another for more than one.
			long b = (long) 0;

			foreach (TSource e in source)
				if (predicate(e))
				{
					a = e;
					++b;
				}

			if (b == (long) 0)
				throw new global::System.InvalidOperationException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40868));

			if (b != (long) 1)
				throw new global::System.InvalidOperationException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40892));

			return a;
		}
		
		/// <summary>
		/// Computes the sum of a sequence of Int32 values.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Sum(this global::System.Collections.Generic.IEnumerable<int> source)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			// An empty sequence sums to 0.
			int a = 0;

			foreach (int c in source)
				a = checked (a + c);

			return a;
		}
		
		/// <summary>
		/// Computes the sum of the sequence of Int32 values that is obtained by invoking a projection function on each element of the input sequence.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int Sum<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, int> selector)
		{
			// Select checks the selector, but only when Sum starts enumerating. A null source
			// reaches Sum's own null check first.
			return Sum(Select<TSource, int>(source, selector));
		}
		
		/// <summary>
		/// Creates an array from a System.Collections.Generic.IEnumerable&lt;T&gt;.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static TSource[] ToArray<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source)
		{
			// The elements are first gathered into a List and then copied once more into an
			// exactly sized array.
			return ToList<TSource>(source).ToArray();
		}
		
		/// <summary>
		/// Creates a System.Collections.Generic.Dictionary&lt;TKey,TValue&gt; from an System.Collections.Generic.IEnumerable&lt;T&gt; according to a specified key selector function, a comparer, and an element selector function.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.Collections.Generic.Dictionary<TKey, TElement> ToDictionary<TSource, TKey, TElement>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, TKey> keySelector, global::System.Func<TSource, TElement> elementSelector, global::System.Collections.Generic.IEqualityComparer<TKey> comparer)
		{
			if (source == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(1244));

			if (keySelector == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40936));

			if (elementSelector == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40962));

			// A null comparer makes Dictionary use the default equality comparer for TKey.
			global::System.Collections.Generic.Dictionary<TKey, TElement> a = new global::System.Collections.Generic.Dictionary<TKey,TElement>(comparer);

			// Add throws ArgumentException on a duplicate key, so keys must be unique under the
			// comparer. Elements before the duplicate are already added, but the dictionary is
			// never returned.
			foreach (TSource c in source)
				a.Add(keySelector(c), elementSelector(c));

			return a;
		}
		
		/// <summary>
		/// Creates a System.Collections.Generic.List&lt;T&gt; from an System.Collections.Generic.IEnumerable&lt;T&gt;.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.Collections.Generic.List<TSource> ToList<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source)
		{
			// The whole source is enumerated at once, so later changes to the source are not
			// reflected in the list.
			global::System.Collections.Generic.List<TSource> a = new global::System.Collections.Generic.List<TSource>();

			foreach (TSource c in source)
				a.Add(c);

			return a;
		}
		
		/// <summary>
		/// Filters a sequence of values based on a predicate.
		/// </summary>
		[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static global::System.Collections.Generic.IEnumerable<TSource> Where<TSource>(this global::System.Collections.Generic.IEnumerable<TSource> source, global::System.Func<TSource, bool> predicate)
		{
			// Like Select, the predicate check is deferred until enumeration starts.
			if (predicate == null)
				throw new global::System.ArgumentNullException(X4vckRISblwYfhcLu1.yMs8kGHnxK8u8PsnAJ.BINNAHLPPFNKPLKFJJNPCFBGGGOIKJPBMGBM(40800));

			foreach (TSource item in source)
			{
				if (!predicate(item))
					continue;

				yield return item;
			}
		}
	}
}
