/*
 * Wraps a DepthRange for binding and keeps RangeStart strictly below RangeEnd by rejecting any
 * value that would break that order. CreateModel copies the two current values into a fresh
 * DepthRange.
 */
using TELBEZO.CIM.PipePlanner.Classes;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace TELBEZO.CIM.PipePlanner.Wrappers
{
    public class DepthRangeWrapper : ModelWrapper<DepthRange>
    {
        public DepthRangeWrapper(DepthRange model) : base(model) { }

        protected override void InitializeComplexProperties(DepthRange model) { }

        [Required]
        public double RangeStart
        {
            get => GetValue<double>();
            set
            {
                // A rejected value only shows a warning and is not stored; with RangeEnd 10,
                // setting RangeStart to 10 is refused while 9.5 is kept.
                if (value >= RangeEnd)
                {
                    MessageBox.Show("Per Depth Range Start must be less than the Per Depth Range End", "Per Depth Range", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                SetValue(value);
            }
        }

        [Required]
        public double RangeEnd
        {
            get => GetValue<double>();
            set
            {
                // Same rule from the other side: with RangeStart 2, setting RangeEnd to 2 or below
                // is refused.
                if (value <= RangeStart)
                {
                    MessageBox.Show("Per Depth Range End must be greater than the Per Depth Range Start", "Per Depth Range", MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                SetValue(value);
            }
        }

        internal DepthRange CreateModel()
        {
            return new DepthRange
            {
                RangeStart = RangeStart,
                RangeEnd = RangeEnd
            };
        }
    }
}
