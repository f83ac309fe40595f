// Stand-in for the host (AutoCAD's Autodesk.AutoCAD.Colors), not the host's code.
namespace Autodesk.AutoCAD.Colors
{
    public enum ColorMethod
    {
        ByLayer = 192,
        ByColor = 194,
        ByAci = 195,
    }

    /// <summary>
    /// A colour: by index (ACI), by layer, or by RGB value.
    /// </summary>
    public sealed class Color
    {
        public ColorMethod ColorMethod { get; private set; }
        public short ColorIndex { get; private set; }
        public System.Drawing.Color ColorValue { get; private set; }

        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            return new Color { ColorMethod = colorMethod, ColorIndex = colorIndex };
        }

        public static Color FromColor(System.Drawing.Color value)
        {
            return new Color { ColorMethod = ColorMethod.ByColor, ColorValue = value };
        }
    }
}
