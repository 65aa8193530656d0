// Stand-in for Autodesk.AutoCAD.DatabaseServices.ResultBuffer: an ordered list of TypedValues.
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Autodesk.AutoCAD.DatabaseServices
{
    [JsonObject]
    public class ResultBuffer : IEnumerable<TypedValue>, System.IDisposable
    {
        [JsonProperty] private List<TypedValue> _values = new List<TypedValue>();

        public ResultBuffer() { }
        public ResultBuffer(params TypedValue[] values) { _values.AddRange(values); }

        public void Add(TypedValue value) => _values.Add(value);
        public TypedValue[] AsArray() => _values.ToArray();
        public IEnumerator<TypedValue> GetEnumerator() => _values.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
        public void Dispose() { }
    }
}
