using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TELBEZO.TaskScheduler
{
    internal static class ArrayComparer
    {
        #region Generic IEnumerable Extension Methods

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<TResult> Cast<TResult>(this IEnumerable a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            //  If it's already castable to the type, just do that and return to save overhead.
            if (default(TResult) != null && a is IEnumerable<TResult>)
            {
                // This shortcut is taken only when TResult is a non-nullable value type, since
                // default(TResult) is then non-null. For reference types the sequence always goes
                // through the iterator, even if it already implements IEnumerable<TResult>.
                return (IEnumerable<TResult>)a;
            }

            // The iterator is a separate method so the null check runs at call time. A bad element
            // cast throws only when the result is enumerated.
            return CastIterator<TResult>(a);
        }

        /// <summary>
        /// Casts elements of an IEnumerable to type TResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<TResult> CastIterator<TResult>(IEnumerable a)
        {
            foreach (object o in a)
            {
                // A null element passes through for reference types but fails to unbox to a
                // non-nullable value type.
                yield return (TResult)o;
            }

            yield break;
        }

        /// <summary>
        /// Filters elements of an IEnumerable to those of type TResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<TResult> OfType<TResult>(this IEnumerable a)
        {
            if (a == null)
            {
                throw new ArgumentNullException("a");
            }

            //  If it's already castable to the type, just do that and return to save overhead.
            if (default(TResult) != null && a is IEnumerable<TResult>)
            {
                return (IEnumerable<TResult>)a;
            }

            return OfTypeIterator<TResult>(a);
        }

        /// <summary>
        /// Returns the elements of an IEnumerable that are of type TResult.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static IEnumerable<TResult> OfTypeIterator<TResult>(IEnumerable a)
        {
            foreach (object o in a)
            {
                // The 'is' test is false for null, so null elements are dropped.
                if (o is TResult)
                {
                    yield return (TResult)o;
                }
            }

            yield break;
        }
        #endregion Generic IEnumerable Extension Methods

        #region Hash Code Methods

        /// <summary>
        /// Computes the combined hash code of an entire enumerable sequence.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ComputeHashCode<TSource>(this IEnumerable<TSource> source)
        {
            if (source != null)
            {
                int hash = 17;

                foreach (TSource s in source)
                {
                    // Order matters: [1, 2] gives (17*23 + 1)*23 + 2 = 9018, while [2, 1] gives a
                    // different value. Null elements count as 0. Overflow wraps unless the build
                    // enables checked arithmetic.
                    hash = hash * 23 + (s != null ? s.GetHashCode() : 0);
                }

                return hash;
            }

            // A null source gives 0, while an empty sequence gives 17.
            return 0;
        }
        #endregion Hash Code Methods

        #region Array Equality Methods

        /// <summary>
        /// Same as Enumerable.SequenceEqual, but much faster.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SequenceEqual<TSource>(this TSource[] first, TSource[] second)
        {
            return SequenceEqual((IList<TSource>)first, (IList<TSource>)second);
        }

        /// <summary>
        /// Same as Enumerable.SequenceEqual, but much faster.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool SequenceEqual<TSource>(this IList<TSource> first, IList<TSource> second)
        {
            // This also returns true when both are null.
            if (first == second)
            {
                return true;
            }

            if (first != null && second != null &&
                first.Count == second.Count)
            {
                for (int i = 0; i < first.Count; i++)
                {
                    // object.Equals handles null elements but boxes value-type elements.
                    if (!object.Equals(first[i], second[i]))
                    {
                        return false;
                    }
                }

                return true;
            }

            return false;
        }
        #endregion Array Equality Methods
    }
}
