// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.DatabaseServices), not the host's code:
// a drawing database kept in memory, with only the members the add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public class DBObject
    {
    }

    public class Entity : DBObject
    {
    }

    /// <summary>
    /// One typed value: an AutoLISP or DXF type code and its value.
    /// </summary>
    public struct TypedValue
    {
        public TypedValue(int typeCode, object value = null)
        {
            TypeCode = (short)typeCode;
            Value = value;
        }
        public short TypeCode { get; }
        public object Value { get; }
    }

    /// <summary>
    /// A list of typed values, as AutoLISP and xdata pass them.
    /// </summary>
    public sealed class ResultBuffer : IEnumerable, IDisposable
    {
        readonly List<TypedValue> values = new List<TypedValue>();

        public ResultBuffer(params TypedValue[] values)
        {
            this.values.AddRange(values);
        }
        public void Add(TypedValue value) { values.Add(value); }
        public TypedValue[] AsArray() { return values.ToArray(); }
        public IEnumerator GetEnumerator() { return values.GetEnumerator(); }
        public void Dispose() { }
    }
}
