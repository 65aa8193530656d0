/*
 * A numeric interval with public Min and Max. The default constructor makes an inverted sentinel
 * that HasMin, HasMax and IsValid report as unset. Helpers compare ends or midpoints with a fixed
 * 0.01 tolerance, and Map interpolates a value from one range into another.
 */
using System;
using System.Runtime.CompilerServices;


namespace TELBEZO.CIM.SheetGenerator
{
    internal class ClosedRange
    {
        internal double Min;

        internal double Max;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ClosedRange()
        {
            // Inverted sentinel: Math.Min and Math.Max with any real value replace these ends, and
            // IsValid stays false until both are replaced.
            Min = double.MaxValue;
            Max = double.MinValue;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ClosedRange(double min, double max)
        {
            Min = min;
            Max = max;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ClosedRange Offset(double delta)
        {
            return new ClosedRange(Min + delta, Max + delta);
        }

        internal bool IsNonNegative
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Needs Min >= 0 and Max > Min, so a zero-length range at 0 is rejected.
                if (Min < 0.0)
                {
                    return false;
                }
                if (!IsValid)
                {
                    return false;
                }
                return true;
            }
        }

        internal bool IsValid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Strict: a single-point range, the default sentinel and NaN ends all give false.
                return Max > Min;
            }
        }

        internal bool HasMin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A real Min of double.MaxValue cannot be told apart from unset.
                return Min < double.MaxValue;
            }
        }

        internal bool HasMax
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Max > double.MinValue;
            }
        }

        internal double Length
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Span is negative for inverted ranges and Length is its magnitude: Min 10, Max 4
                // gives Span -6 and Length 6.
                return Math.Abs(Span);
            }
        }

        internal double Span
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Max - Min;
            }
        }

        internal double Mid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // For the default sentinel the two ends cancel out, so Mid is 0.
                return (Max + Min) / 2.0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Overlaps(ClosedRange other)
        {
            // Inclusive at both ends, so ranges that only touch overlap: [0,5] and [5,9] do.
            if (Min <= other.Max)
            {
                return Max >= other.Min;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool Contains(double value)
        {
            if (Min <= value)
            {
                return Max >= value;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double EndpointDistance(double min, double max)
        {
            // Sum of the absolute end differences: [0,10] against (1,12) gives 1 + 2 = 3.
            return DistanceFromMin(min) + DistanceFromMax(max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double MidDistance(double min, double max)
        {
            // Compares midpoints: [0,10] (mid 5) against (4,8) (mid 6) gives 1.
            return MidDistance((min + max) / 2.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double DistanceFromMin(double value)
        {
            return Math.Abs(Min - value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double DistanceFromMax(double value)
        {
            return Math.Abs(Max - value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private double MidDistance(double value)
        {
            return Math.Abs(Mid - value);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double EndpointDistance(ClosedRange other)
        {
            return EndpointDistance(other.Min, other.Max);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double MidDistance(ClosedRange other)
        {
            return MidDistance(other.Mid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool MinEquals(double value)
        {
            if (IsValid)
            {
                // Absolute tolerance of 0.01 whatever the magnitude; an invalid range never
                // matches.
                return (DistanceFromMin(value) < 0.01);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool MaxEquals(double value)
        {
            if (IsValid)
            {
                return (DistanceFromMax(value) < 0.01);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool EndpointsEqual(ClosedRange other)
        {
            if (MinEquals(other.Min))
            {
                return MaxEquals(other.Max);
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool MidEquals(ClosedRange other)
        {
            // IsValid is not checked, so two default sentinels (both with Mid 0) compare equal.
            return MidDistance(other) < 0.01;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool Contains(double min, double max, double value, double tolerance = 0.01)
        {
            // Both ends are widened by the tolerance: for [0,10] with the default 0.01, 10.005 is
            // contained and 10.02 is not.
            if (value >= min - tolerance)
            {
                return value <= max + tolerance;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double Map(double value, ClosedRange target)
        {
            return Map(this, value, target);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double Map(ClosedRange source, double value, ClosedRange target)
        {
            // Weighted form of linear interpolation. Example: source [0,10], target [100,200],
            // value 2.5 gives (2.5*200 + 7.5*100)/10 = 125. Values outside the source extrapolate,
            // and a zero Span divides by zero.
            return ((value - source.Min) * target.Max + (source.Max - value) * target.Min) / source.Span;
        }
    }
}
