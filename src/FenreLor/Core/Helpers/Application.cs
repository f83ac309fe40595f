using Autodesk.AutoCAD.ApplicationServices;
using System.Collections.Generic;
using System.Linq;

namespace FenreLor.Core.Helpers
{
    /// <summary>
    /// The host application as the view models reach it.
    /// </summary>
    public static class Application
    {
        public static DocumentCollection DocumentManager => Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;

        public static void ShowAlertDialog(string message)
        {
            Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog(message);
        }
    }

    public static class StringExtensions
    {
        /// <summary>
        /// The comma-separated values of the string, trimmed, empty ones left out.
        /// </summary>
        public static List<string> StringToList(this string str)
        {
            return str.Split(',').Select(s => s.Trim()).Where(s => s != "").ToList();
        }
    }
}
