/*
 * Stores a string key with a value that can be set as text or as an integer.
 */
using System;

namespace TELBEZO.PAL.Models
{
    public class MyPair
    {
        private int integerValue;

        public string Key { get; set; }
        public string Value { get; set; }
        public int IntegerValue
        {
            get
            {
                return integerValue;
            }
            // Also rewrites Value as text, e.g. 42 gives "42"; assigning Value directly leaves
            // integerValue unchanged.
            set
            {
                integerValue = value;
                Value = Convert.ToString(value);
            }
        }

        public MyPair()
        {
            Value = string.Empty;
        }
    }
}
