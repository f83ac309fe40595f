// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.ApplicationServices), not the host's code:
// only the members the add-in calls, kept in memory.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public static class Application
    {
        public static DocumentCollection DocumentManager => Core.Application.DocumentManager;

        /// <summary>
        /// The host's main window; here there is none, so its handle is zero.
        /// </summary>
        public static Autodesk.AutoCAD.Windows.Window MainWindow { get; } = new Autodesk.AutoCAD.Windows.Window();

        /// <summary>
        /// Shows a Windows Forms dialog modally, as the host does over its main window.
        /// </summary>
        public static DialogResult ShowModalDialog(Form formToShow)
        {
            return formToShow.ShowDialog();
        }

        /// <summary>
        /// Shows a WPF window modally, as the host does over its main window.
        /// </summary>
        public static bool? ShowModalWindow(System.Windows.Window formToShow)
        {
            return formToShow.ShowDialog();
        }
    }

    /// <summary>
    /// The open drawings; making one active makes its database the working one.
    /// </summary>
    public class DocumentCollection
    {
        Document active;

        public Document MdiActiveDocument
        {
            get => active;
            set
            {
                active = value;
                HostApplicationServices.WorkingDatabase = value?.Database;
            }
        }
    }

    /// <summary>
    /// One open drawing: its database, its editor and its command line.
    /// </summary>
    public class Document
    {
        public Document(Database database) { Database = database; }

        public Database Database { get; }
        public Editor Editor { get; } = new Editor();
        public TransactionManager TransactionManager => Database.TransactionManager;

        /// <summary>
        /// What was sent to the command line, in order.
        /// </summary>
        public List<string> CommandLine { get; } = new List<string>();

        public DocumentLock LockDocument() { return new DocumentLock(); }

        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            CommandLine.Add(command);
        }
    }

    public sealed class DocumentLock : IDisposable
    {
        public void Dispose() { }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

        public static void ShowAlertDialog(string message) { Console.Error.WriteLine(message); }

        public static void ShowModelessAlert(string message) { Console.Error.WriteLine(message); }
    }
}
