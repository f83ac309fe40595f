/*
 * Registers the DwgExplorer AutoCAD command, which opens a palette set holding a DwgExplorerDialog
 * under the "Libraries" tab.
 */
namespace WelroNo;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using AcAp = Autodesk.AutoCAD.ApplicationServices.Application;

/// <summary>
/// Класс реализующий команду AutoCAD.
/// </summary>
public class AutoCADCommand
{
    ///<summary>конструктор</summary>

    public AutoCADCommand() { }

    ///<summary>открывает палитру библиотек</summary>
    [CommandMethod("DwgExplorer")]
    public void ShowDwgExplorer()
    {
        // Every run of the command builds a new palette set and a new dialog; no reference is kept
        // that would let a later call reuse an earlier one.
        var paletteSet = new Autodesk.AutoCAD.Windows.PaletteSet("DWG Explorer");
        paletteSet.AddVisual("Libraries", new WelroNo.UI.View.DwgExplorerDialog());
        paletteSet.Visible = true;
    }
}
