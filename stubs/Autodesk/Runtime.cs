// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.Runtime), not the host's code.
using System;

namespace Autodesk.AutoCAD.Runtime
{
    /// <summary>
    /// The host's runtime class of an object type; one per type.
    /// </summary>
    public sealed class RXClass
    {
        static readonly System.Collections.Generic.Dictionary<Type, RXClass> classes = new System.Collections.Generic.Dictionary<Type, RXClass>();

        RXClass(Type type) { Name = type.Name; }
        public string Name { get; }

        public static RXClass GetClass(Type type)
        {
            lock (classes)
            {
                if (!classes.TryGetValue(type, out RXClass cls))
                    classes[type] = cls = new RXClass(type);
                return cls;
            }
        }
    }

    /// <summary>
    /// An error the host raises.
    /// </summary>
    public class Exception : System.Exception
    {
        public Exception(string message) : base(message) { }
    }

    /// <summary>
    /// Marks a method that AutoLISP calls by this name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class LispFunctionAttribute : Attribute
    {
        public LispFunctionAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    /// <summary>
    /// Marks a method that the host runs as a command of this name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class CommandMethodAttribute : Attribute
    {
        public CommandMethodAttribute(string globalName) { GlobalName = globalName; }
        public string GlobalName { get; }
    }

    /// <summary>
    /// The AutoLISP result-buffer type codes.
    /// </summary>
    public enum LispDataType
    {
        Double = 5001,
        Text = 5005,
        Int32 = 5010,
        ListBegin = 5016,
        ListEnd = 5017,
        Nil = 5019,
        T_atom = 5021,
    }
}
