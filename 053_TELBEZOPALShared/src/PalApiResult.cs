/*
 * Result types that carry a bool or int value on top of PalApiResult, with ApiMethodResult adding
 * elapsed-time reporting. Its stopwatch starts in the constructor and is never stopped or reset,
 * so TimeTaken measures from construction up to the moment it is read.
 */
using System.Diagnostics;

namespace TELBEZO.PAL.Shared
{
    public class ApiMethodResult : BooleanMethodResult
    {
        public ApiMethodResult()
        {
            _stopwatch = Stopwatch.StartNew();
        }
        
        public string TimeTaken
        {
            get
            {
                // The constructor always assigns the stopwatch, so this fallback entry only
                // appears if the field is otherwise null.
                if (_stopwatch == null)
                {
                    return StringTable.Get(172);
                }
                // Each read formats the current elapsed milliseconds, so a later read gives a
                // larger number.
                return string.Format(StringTable.Get(196), 
                    _stopwatch.ElapsedMilliseconds);
            }
        }

        // This is a non-serialized object, so this member isn't returned via API call but can can be populated internally.
        private Stopwatch _stopwatch;
    }

    public class BooleanMethodResult : PalApiResult
    {
        public BooleanMethodResult()
        {
        }
        
        public bool Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        private bool _result;
    }

    public class IntMethodResult : PalApiResult
    {
        public IntMethodResult()
        {
        }
        
        public int Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        private int _value;
    }
}
