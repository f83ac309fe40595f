// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.DatabaseServices), not the host's code:
// a drawing database kept in memory, with only the members the add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Colors;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;

namespace Autodesk.AutoCAD.DatabaseServices
{
    public enum OpenMode { ForRead = 0, ForWrite = 1, ForNotify = 2 }

    public enum DxfCode { ExtendedDataAsciiString = 1000, ExtendedDataRegAppName = 1001 }

    public enum TextHorizontalMode { TextLeft = 0, TextCenter = 1, TextRight = 2 }

    public enum TextVerticalMode { TextBase = 0, TextBottom = 1, TextVerticalMid = 2, TextTop = 3 }

    /// <summary>
    /// Names one object of a drawing; here it holds the object itself.
    /// </summary>
    public struct ObjectId : IEquatable<ObjectId>
    {
        readonly DBObject target;
        internal ObjectId(DBObject target) { this.target = target; }

        public static ObjectId Null => default(ObjectId);
        public bool IsNull => target == null;
        public RXClass ObjectClass => RXClass.GetClass(target.GetType());
        /// <summary>
        /// In this stub the object is returned whatever the mode and with no transaction open.
        /// AutoCAD instead opens it through the top transaction and throws when there is none.
        /// </summary>
        public DBObject GetObject(OpenMode mode) { return target; }

        public bool Equals(ObjectId other) { return ReferenceEquals(target, other.target); }
        public override bool Equals(object obj) { return obj is ObjectId other && Equals(other); }
        public override int GetHashCode() { return target == null ? 0 : target.GetHashCode(); }
        public static bool operator ==(ObjectId a, ObjectId b) { return a.Equals(b); }
        public static bool operator !=(ObjectId a, ObjectId b) { return !a.Equals(b); }
    }

    public class DBObject : IDisposable
    {
        public ObjectId ObjectId { get; internal set; }
        public Database Database { get; internal set; }
        public bool IsErased { get; private set; }
        public ResultBuffer XData { get; set; }

        public void Erase(bool erasing) { IsErased = erasing; }
        /// <summary>
        /// Does nothing in this stub. In AutoCAD it reopens an object that was opened for read so
        /// that it can be written.
        /// </summary>
        public void UpgradeOpen() { }
        public void DowngradeOpen() { }
        public void Dispose() { }
    }

    public class Entity : DBObject
    {
        public string Layer { get; set; } = "0";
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

    /// <summary>
    /// A drawing: its objects, its block, layer and registered-application tables, its model
    /// space and its corridor dictionary.
    /// </summary>
    public class Database
    {
        readonly List<DBObject> objects = new List<DBObject>();

        public Database()
        {
            TransactionManager = new TransactionManager();
            var blocks = new BlockTable();
            BlockTableId = Add(blocks);
            CurrentSpaceId = blocks.Add(new BlockTableRecord { Name = BlockTableRecord.ModelSpace });
            var layers = new LayerTable();
            LayerTableId = Add(layers);
            Clayer = layers.Add(new LayerTableRecord { Name = "0" });
            RegAppTableId = Add(new RegAppTable());
            CorridorDictionaryId = Add(new DBDictionary());
        }

        public TransactionManager TransactionManager { get; }
        public ObjectId BlockTableId { get; }
        public ObjectId LayerTableId { get; }
        public ObjectId RegAppTableId { get; }
        public ObjectId CurrentSpaceId { get; }
        public ObjectId CorridorDictionaryId { get; }
        public ObjectId Clayer { get; set; }

        /// <summary>
        /// Every object of the drawing that is not erased.
        /// </summary>
        public IEnumerable<DBObject> Objects => objects.Where(o => !o.IsErased);

        /// <summary>
        /// Makes the object part of this drawing and answers its id.
        /// </summary>
        public ObjectId Add(DBObject obj)
        {
            if (obj.ObjectId.IsNull)
            {
                obj.Database = this;
                obj.ObjectId = new ObjectId(obj);
                objects.Add(obj);
            }
            return obj.ObjectId;
        }
    }

    public static class HostApplicationServices
    {
        public static Database WorkingDatabase { get; set; }
    }

    public class TransactionManager
    {
        readonly Stack<Transaction> open = new Stack<Transaction>();

        public Transaction TopTransaction => open.Count == 0 ? null : open.Peek();
        public Transaction StartTransaction() { return new Transaction(this, open); }
        public Transaction StartOpenCloseTransaction() { return new Transaction(this, open); }
        public DBObject GetObject(ObjectId id, OpenMode mode) { return id.GetObject(mode); }
        public void QueueForGraphicsFlush() { }
    }

    /// <summary>
    /// Objects opened here are the drawing's own, so changes are in place.
    /// </summary>
    public class Transaction : IDisposable
    {
        readonly Stack<Transaction> open;

        internal Transaction(TransactionManager manager, Stack<Transaction> open)
        {
            TransactionManager = manager;
            this.open = open;
            open.Push(this);
        }

        public TransactionManager TransactionManager { get; }
        public DBObject GetObject(ObjectId id, OpenMode mode) { return id.GetObject(mode); }
        public void AddNewlyCreatedDBObject(DBObject obj, bool add) { }
        public void Commit() { }
        /// <summary>
        /// Commit and Abort do nothing in this stub, so Abort rolls back nothing that was changed,
        /// unlike AutoCAD, where Abort undoes the transaction's changes.
        /// </summary>
        public void Abort() { }
        /// <summary>
        /// In this stub it only takes the transaction off the stack. In AutoCAD, disposing a
        /// transaction that was not committed aborts it.
        /// </summary>
        public void Dispose()
        {
            if (open.Count > 0 && open.Peek() == this)
                open.Pop();
        }
    }

    /// <summary>
    /// A table of named records.
    /// </summary>
    public abstract class SymbolTable : DBObject, IEnumerable<ObjectId>
    {
        readonly List<SymbolTableRecord> records = new List<SymbolTableRecord>();

        public bool Has(string name) { return records.Any(r => !r.IsErased && r.Name == name); }
        public ObjectId this[string name] => records.First(r => !r.IsErased && r.Name == name).ObjectId;

        public ObjectId Add(SymbolTableRecord record)
        {
            records.Add(record);
            return (Database ?? HostApplicationServices.WorkingDatabase).Add(record);
        }

        public IEnumerator<ObjectId> GetEnumerator() { return records.Where(r => !r.IsErased).Select(r => r.ObjectId).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public abstract class SymbolTableRecord : DBObject
    {
        public string Name { get; set; }
    }

    public class BlockTable : SymbolTable { }
    public class LayerTable : SymbolTable { }
    public class RegAppTable : SymbolTable { }
    public class RegAppTableRecord : SymbolTableRecord { }

    public class LayerTableRecord : SymbolTableRecord
    {
        public Color Color { get; set; }
        public bool IsFrozen { get; set; }
    }

    /// <summary>
    /// A block's entities; model space is one.
    /// </summary>
    public class BlockTableRecord : SymbolTableRecord, IEnumerable<ObjectId>
    {
        public const string ModelSpace = "*Model_Space";
        readonly List<Entity> entities = new List<Entity>();

        public ObjectId AppendEntity(Entity entity)
        {
            entities.Add(entity);
            return Database.Add(entity);
        }

        public IEnumerator<ObjectId> GetEnumerator() { return entities.Where(e => !e.IsErased).Select(e => e.ObjectId).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public struct DBDictionaryEntry
    {
        public DBDictionaryEntry(string key, ObjectId value) { Key = key; Value = value; }
        public string Key { get; }
        public ObjectId Value { get; }
    }

    /// <summary>
    /// Named objects; enumerating it gives DBDictionaryEntry items.
    /// </summary>
    public class DBDictionary : DBObject, IDictionary
    {
        readonly List<DBDictionaryEntry> entries = new List<DBDictionaryEntry>();

        public ObjectId SetAt(string key, DBObject value)
        {
            entries.RemoveAll(e => e.Key == key);
            ObjectId id = Database.Add(value);
            entries.Add(new DBDictionaryEntry(key, id));
            return id;
        }

        public IDictionaryEnumerator GetEnumerator() { return new Enumerator(entries.GetEnumerator()); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public object this[object key]
        {
            get => entries.FirstOrDefault(e => e.Key == (string)key).Value;
            set => SetAt((string)key, ((ObjectId)value).GetObject(OpenMode.ForWrite));
        }
        public ICollection Keys => entries.Select(e => e.Key).ToArray();
        public ICollection Values => entries.Select(e => e.Value).ToArray();
        public bool IsReadOnly => false;
        public bool IsFixedSize => false;
        public int Count => entries.Count;
        public object SyncRoot => this;
        public bool IsSynchronized => false;
        public void Add(object key, object value) { this[key] = value; }
        public void Clear() { entries.Clear(); }
        public bool Contains(object key) { return entries.Any(e => e.Key == (string)key); }
        public void Remove(object key) { entries.RemoveAll(e => e.Key == (string)key); }
        public void CopyTo(Array array, int index) { entries.ToArray().CopyTo(array, index); }

        sealed class Enumerator : IDictionaryEnumerator
        {
            List<DBDictionaryEntry>.Enumerator inner;
            public Enumerator(List<DBDictionaryEntry>.Enumerator inner) { this.inner = inner; }
            public object Current => inner.Current;
            public object Key => inner.Current.Key;
            public object Value => inner.Current.Value;
            public DictionaryEntry Entry => new DictionaryEntry(Key, Value);
            public bool MoveNext() { return inner.MoveNext(); }
            public void Reset() { throw new NotSupportedException(); }
        }
    }

    /// <summary>
    /// A single-line text.
    /// </summary>
    public class DBText : Entity
    {
        public string TextString { get; set; }
        public Point3d Position { get; set; }
        public Point3d AlignmentPoint { get; set; }
        public double Height { get; set; }
        public double Rotation { get; set; }
        public TextHorizontalMode HorizontalMode { get; set; }
        public TextVerticalMode VerticalMode { get; set; }

        /// <summary>
        /// This stub uses a fixed height and layer "0", whereas AutoCAD takes these values from the
        /// database's current settings, such as its current layer.
        /// </summary>
        public void SetDatabaseDefaults() { Height = 0.2; Layer = "0"; }

        /// <summary>
        /// Aligned text sits at its alignment point; top-aligned text has its baseline one text
        /// height below it.
        /// </summary>
        public void AdjustAlignment(Database db)
        {
            if (HorizontalMode != TextHorizontalMode.TextLeft || VerticalMode != TextVerticalMode.TextBase)
                Position = AlignmentPoint;
            if (VerticalMode == TextVerticalMode.TextTop)
                Position = new Point3d(AlignmentPoint.X, AlignmentPoint.Y - Height, AlignmentPoint.Z);
        }

        public void TransformBy(Matrix3d transform)
        {
            Position = transform * Position;
            AlignmentPoint = transform * AlignmentPoint;
        }
    }
}
