// The example host: finds in the add-in the [LispFunction] or [CommandMethod] named by its first
// argument, reads the rest of the command line as AutoLISP values, calls the method and prints what
// it returns as a LISP value.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;

/// <summary>
/// Static members only: Main drives the run, IsNamed finds the target, Read turns the command line
/// into a buffer, and Print turns the result back into text.
/// </summary>
public static class Program
{
    static int Main(string[] argv)
    {
        // With no name given, the usage goes to standard error and the exit code is 2, the same
        // code used for a name that matches nothing.
        if (argv.Length == 0)
        {
            Console.Error.WriteLine("usage: Example.exe NAME [AutoLISP values …]");
            return 2;
        }
        Assembly addIn = typeof(GeoCadaster.Commands).Assembly;
        Type[] types;
        try { types = addIn.GetTypes(); }
        catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); } // WPF types don't load under Mono
        // GetMethods() with no arguments gives only public methods, both static and instance. If
        // several match, the first one found, in the order the types are listed, is the one that
        // runs.
        MethodInfo method = types.SelectMany(t => t.GetMethods())
            .FirstOrDefault(m => IsNamed(m, argv[0]));
        if (method == null)
        {
            Console.Error.WriteLine("no LISP function or command named " + argv[0]);
            return 2;
        }
        // The remaining arguments are joined with single spaces, so the text Read gets does not
        // depend on how the shell split it. For example, the arguments (1 and 2) become "(1 2)".
        ResultBuffer args = Read(string.Join(" ", argv.Skip(1)));
        // An instance method runs on a new object made through the public parameterless
        // constructor of its declaring type.
        object target = method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType);
        // A method with one parameter is given the buffer, as a LispFunction expects. Any other
        // method is called with no arguments.
        object result = method.Invoke(target, method.GetParameters().Length == 1 ? new object[] { args } : new object[0]);
        // A void method, or one that returns anything other than a ResultBuffer, prints as nil.
        Console.WriteLine(Print(result as ResultBuffer));
        return 0;
    }

    /// <summary>
    /// Whether the method is the [LispFunction] or [CommandMethod] of that name; a method whose
    /// attributes can't be read (its signature names a type that doesn't load) is not.
    /// </summary>
    static bool IsNamed(MethodInfo m, string name)
    {
        try
        {
            return m.GetCustomAttributes().Any(a =>
                (a as LispFunctionAttribute)?.GlobalName == name || (a as CommandMethodAttribute)?.GlobalName == name);
        }
        catch (System.IO.FileNotFoundException)
        {
            return false;
        }
    }

    /// <summary>
    /// AutoLISP values: integers (RTLONG), reals, "strings", lists, nil and T.
    /// </summary>
    public static ResultBuffer Read(string text)
    {
        ResultBuffer rb = new ResultBuffer();
        int i = 0;
        while (i < text.Length)
        {
            char c = text[i];
            if (char.IsWhiteSpace(c)) { i++; continue; }
            if (c == '(') { rb.Add(new TypedValue((int)LispDataType.ListBegin)); i++; continue; }
            if (c == ')') { rb.Add(new TypedValue((int)LispDataType.ListEnd)); i++; continue; }
            if (c == '"')
            {
                // A string runs to the next double quote, and there is no escape sequence. If no
                // closing quote is found, IndexOf gives -1 and Substring throws.
                int end = text.IndexOf('"', i + 1);
                rb.Add(new TypedValue((int)LispDataType.Text, text.Substring(i + 1, end - i - 1)));
                i = end + 1;
                continue;
            }
            int start = i;
            while (i < text.Length && !char.IsWhiteSpace(text[i]) && text[i] != '(' && text[i] != ')') i++;
            string atom = text.Substring(start, i - start);
            // nil and T match in any case, so "t" reads as T.
            if (atom.Equals("nil", StringComparison.OrdinalIgnoreCase))
                rb.Add(new TypedValue((int)LispDataType.Nil));
            else if (atom.Equals("T", StringComparison.OrdinalIgnoreCase))
                rb.Add(new TypedValue((int)LispDataType.T_atom));
            else if (int.TryParse(atom, NumberStyles.Integer, CultureInfo.InvariantCulture, out int n))
                rb.Add(new TypedValue((int)LispDataType.Int32, n));
            else
                rb.Add(new TypedValue((int)LispDataType.Double, double.Parse(atom, CultureInfo.InvariantCulture)));
        }
        return rb;
    }

    public static string Print(ResultBuffer rb)
    {
        if (rb == null)
            return "nil";
        StringBuilder sb = new StringBuilder();
        foreach (TypedValue tv in rb)
        {
            switch ((LispDataType)tv.TypeCode)
            {
                // An opening parenthesis gets a leading space unless it comes first or right after
                // another "(", so "((" stays together.
                case LispDataType.ListBegin: sb.Append(sb.Length > 0 && sb[sb.Length - 1] != '(' ? " (" : "("); continue;
                case LispDataType.ListEnd: sb.Append(')'); continue;
                case LispDataType.Nil: sb.Append(" nil"); continue;
                case LispDataType.T_atom: sb.Append(" T"); continue;
                case LispDataType.Text: sb.Append(" \"" + tv.Value + "\""); break;
                case LispDataType.Double:
                    string real = ((double)tv.Value).ToString("R", CultureInfo.InvariantCulture);
                    // The "R" format prints an integral double such as 3 as "3", so ".0" is added
                    // to keep it a real: 3 becomes "3.0". Output that already contains "E"
                    // (1E+20), "N" (NaN) or "I" (Infinity) is left as it is.
                    sb.Append(" " + (real.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? real + ".0" : real));
                    break;
                // Int32 and any other type code are printed with the invariant culture.
                default: sb.Append(" " + Convert.ToString(tv.Value, CultureInfo.InvariantCulture)); break;
            }
        }
        // Every atom is written with a leading space, which this step removes. For example,
        // ListBegin, 1, "a", ListEnd builds "( 1 \"a\")", and the replace turns it into "(1
        // \"a\")". Trim drops the space in front of a top-level first atom.
        return sb.ToString().Replace("( ", "(").Trim();
    }
}
