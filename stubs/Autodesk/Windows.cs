// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.Windows), not the host's code: a plain palette
// set and colour dialog.
using System;
using Autodesk.AutoCAD.Colors;

namespace Autodesk.AutoCAD.Windows
{
    /// <summary>
    /// A host window, known by its handle.
    /// </summary>
    public class Window
    {
        public IntPtr Handle { get; } = IntPtr.Zero;
    }

    /// <summary>
    /// A dockable set of palettes; here it keeps its palettes and whether it is shown.
    /// </summary>
    public class PaletteSet
    {
        public PaletteSet(string name) { Name = name; }
        public string Name { get; }
        public System.Collections.Generic.Dictionary<string, System.Windows.Media.Visual> Palettes { get; } =
            new System.Collections.Generic.Dictionary<string, System.Windows.Media.Visual>();
        public bool Visible { get; set; }
        public void AddVisual(string name, System.Windows.Media.Visual control) { Palettes.Add(name, control); }
    }

    /// <summary>
    /// The host's colour dialog; here a Windows Forms colour picker answering an RGB colour.
    /// </summary>
    public class ColorDialog
    {
        public Color Color { get; set; } = Color.FromColor(System.Drawing.Color.White);

        public System.Windows.Forms.DialogResult ShowDialog()
        {
            using (var picker = new System.Windows.Forms.ColorDialog { Color = Color.ColorValue })
            {
                System.Windows.Forms.DialogResult result = picker.ShowDialog();
                if (result == System.Windows.Forms.DialogResult.OK)
                    Color = Color.FromColor(picker.Color);
                return result;
            }
        }
    }
}
