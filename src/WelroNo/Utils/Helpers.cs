namespace WelroNo.Utils;
using System.Collections.Generic;
using System.IO;

using System.Drawing;
using Image = System.Drawing.Image;
using Bitmap = System.Drawing.Bitmap;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

using System.Windows.Media.Imaging;

using WelroNo.UI.Model;

/// <summary>
/// класс расширений
/// </summary>
public static class BitmapExtensions
{
    /// <summary>
    /// Returns a WPF ImageSource for the given GDI+ bitmap so resource icons can be shown in WPF
    /// controls.
    /// </summary>
    public static global::System.Windows.Media.ImageSource ToImageSource(this global::System.Drawing.Bitmap bitmap)
    {
        nint hBitmap = bitmap.GetHbitmap();
        try
        {
            return global::System.Windows.Interop.Imaging.CreateBitmapSourceFromHBitmap(hBitmap, global::System.IntPtr.Zero, global::System.Windows.Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
        }
        finally
        {
            NativeMethods.DeleteObject(hBitmap);
        }
    }
}

/// <summary>
/// некоторые вспомогательные штуки работы с цветами типа превращения RBG в Autodesk ColorMethod
/// </summary>
public static class ColorUtils
{
    /// <summary>
    /// Turns a stored colour string into an AutoCAD ColorMethod, the form kept in the colour field
    /// of a library definition.
    /// </summary>
    public static global::Autodesk.AutoCAD.Colors.ColorMethod ConvertStringToColorMethod(string str)
    {
        // Empty: the layer's colour; a method's name or a colour index as they are; else an RGB colour.
        if (string.IsNullOrWhiteSpace(str))
            return global::Autodesk.AutoCAD.Colors.ColorMethod.ByLayer;
        if (short.TryParse(str, out _))
            return global::Autodesk.AutoCAD.Colors.ColorMethod.ByAci;
        if (global::System.Enum.TryParse(str.Split(':')[0], true, out global::Autodesk.AutoCAD.Colors.ColorMethod method))
            return method;
        return global::Autodesk.AutoCAD.Colors.ColorMethod.ByColor;
    }
    /// <summary>
    /// Opens a colour picker seeded with the given colour string and returns the result as an array
    /// of strings rather than a single colour.
    /// </summary>
    public static string[] ShowColorDialog(string str)
    {
        var dialog = new global::Autodesk.AutoCAD.Windows.ColorDialog();
        if (ConvertStringToColorMethod(str) == global::Autodesk.AutoCAD.Colors.ColorMethod.ByColor)
            dialog.Color = global::Autodesk.AutoCAD.Colors.Color.FromColor(ColorTranslator.FromHtml(str));
        if (dialog.ShowDialog() != global::System.Windows.Forms.DialogResult.OK)
            return null;
        // { method, its value (index or R,G,B), the colour as #RRGGBB }
        var color = dialog.Color;
        var rgb = color.ColorValue;
        string value = color.ColorMethod == global::Autodesk.AutoCAD.Colors.ColorMethod.ByColor
            ? rgb.R + "," + rgb.G + "," + rgb.B
            : color.ColorIndex.ToString();
        return new[] { color.ColorMethod.ToString(), value, "#" + rgb.R.ToString("X2") + rgb.G.ToString("X2") + rgb.B.ToString("X2") };
    }
}

/// <summary>
/// Holds P/Invoke declarations into native Windows libraries.
/// </summary>
public static class NativeMethods
{
    /// <summary>
    /// Frees a GDI object handle; a handle obtained from a GDI+ bitmap is not released by the
    /// garbage collector, so each one needs this call.
    /// </summary>
    [DllImport("gdi32", EntryPoint = "DeleteObject")]
    public static extern int DeleteObject(nint hObject);
}

/// <summary>
/// Различные вспомогательные методы
/// </summary>
public static class Helper
{
    /// <summary>
    /// пара опций для диалога создания библиотеки - если новая, то это одни записи, если правка существующей - то это инициализация тем, что было.
    /// </summary>
    public enum CreateOrEditLib
    {
        /// <summary>
        /// Picks how the library dialog initialises itself: empty fields for a new root library, or
        /// fields loaded from an existing root or sub library.
        /// </summary>
        CreateNewRootLibrary,
        EditExistingRootLibrary,
        EditExistingSubLibrary
    }

    /// <summary>
    /// /Перезапись INI (подготовленная стринга, путь к файлу)
    /// </summary>
    public static void ReWriteINI(string pathToINI, string content)
    {
        File.WriteAllText(pathToINI, content);
    }

    /// <summary>
    /// Чтение INI функция
    /// </summary>
    /// <param name="path">путь к файлу</param>
    /// <param name="type">0-уровень, 1-сабфайл, 2-наборы папок</param>
    /// <returns>списка объектов библиотек</returns>
    public static List<WelroNo.UI.Model.Library> ReadINI(string path, int type)
    {
        // A list not written yet holds no library.
        if (!File.Exists(path))
            return new List<WelroNo.UI.Model.Library>();
        return ParseMainINI(File.ReadAllText(path), type, path);
    }

    /// <summary>
    /// строит длинную стрку типа: 1.2 mb and 35 items, в которой есть размер и количество файлов
    /// </summary>
    public static string BuildTreeNodeBlockCounter(DirectoryInfo dirName, string[] filesOfType)
    {
        long bytes = 0;
        foreach (string ext in filesOfType)
            foreach (FileInfo file in dirName.GetFiles("*." + CleanString(ext, "*.")))
                bytes += file.Length;
        double mb = bytes / (1024.0 * 1024.0);
        return mb.ToString("0.0", global::System.Globalization.CultureInfo.InvariantCulture) + " mb and " + CountFilesInDirectory(dirName.FullName, filesOfType) + " items";
    }

    /// <summary>
    ///  открытие файла и разбор его на токены | есть переменная, что принимает в себя или путь к файлу, или его содержимое
    ///  в отдельные подпапки. Сабфайл с библиотеками или набором папок
    /// </summary>
    /// <param name="content">путь к файлу либо его непосредственное содержимое</param>
    /// <param name="type">0 - основной файл, 1 - сабфайл со всеми библиотеками (path это полный путь с именем файла)</param>
    private static List<WelroNo.UI.Model.Library> ParseMainINI(string content, int type, string optionalPath = "default string")
    {
        if (File.Exists(content))
        {
            optionalPath = content;
            content = File.ReadAllText(content);
        }
        var libraries = new List<WelroNo.UI.Model.Library>();
        WelroNo.UI.Model.Library lib = null;
        foreach (string rawLine in content.Split(new[] { '\r', '\n' }, global::System.StringSplitOptions.RemoveEmptyEntries))
        {
            string line = rawLine.Trim();
            if (line.StartsWith("["))
            {
                // A section starts a library; one without a work_dir is the INI's own folder.
                lib = new WelroNo.UI.Model.Library() { type = type, IniPath = File.Exists(optionalPath) ? optionalPath : null };
                if (lib.IniPath != null)
                    lib.Path = global::System.IO.Path.GetDirectoryName(global::System.IO.Path.GetFullPath(lib.IniPath));
                libraries.Add(lib);
                continue;
            }
            int eq = line.IndexOf('=');
            if (lib == null || eq < 0)
                continue;
            string key = line.Substring(0, eq).Trim();
            string value = CleanString(line, line.Substring(0, eq + 1));
            if (key == INIFields.libName) lib.Name = value;
            else if (key == INIFields.appName) lib.AppName = value;
            else if (key == INIFields.workDirPath) lib.Path = value;
            else if (key == INIFields.extension) lib.Extension = value;
            else if (key == INIFields.status) lib.Status = value;
            else if (key == INIFields.layerName) lib.Layer = value;
            else if (key == INIFields.colour) lib.Colour = value;
        }
        return libraries;
    }
    /// <summary>
    /// очистка стринг от ненужных частей
    /// </summary>
    /// <param name="str">дано</param>
    /// <param name="pattern">такоеТо</param>
    /// <returns>строчка без тѣх строк, котѡрыѧ предыдущими</returns>
    private static string CleanString(string str, string pattern)
    {
        return str.Replace(pattern, "").Trim();
    }

    /// <summary>
    /// Подсчет количества файлов в определенной папке.
    /// </summary>
    /// <param name="path">Путь</param>
    /// <param name="filesOfType">Массив расширений, которые надо посчитать без точки.</param>
    /// <returns>Общее количество файлов.</returns>
    public static int CountFilesInDirectory(string path, string[] filesOfType)
    {
        int count = 0;
        foreach (string ext in filesOfType)
            count += Directory.GetFiles(path, "*." + CleanString(ext, "*.")).Length;
        return count;
    }

    /// <summary>
    /// Mirrors the 14-byte BITMAPFILEHEADER that starts a BMP file; field order and sizes must
    /// match that layout for any byte-level use.
    /// </summary>
    struct BITMAPFILEHEADER
    {
        /// <summary>
        /// Two-byte file type signature of a BMP file.
        /// </summary>
        public short bfType;
        /// <summary>
        /// Total size of the BMP file in bytes.
        /// </summary>
        public int bfSize;
        public short bfReserved1;
        public short bfReserved2;
        /// <summary>
        /// Offset from the start of the file to the pixel data.
        /// </summary>
        public int bfOffBits;
    }

    /// <summary>
    /// Returns the thumbnail image stored in the drawing file at the given path.
    /// </summary>
    public static Image GetDWGthumbnail2(string filePath) { return GetDWGthumbnail(filePath); }

    /// <summary>
    /// Returns the thumbnail image stored in the drawing file at the given path.
    /// </summary>
    public static Image GetDWGthumbnail(string filePath)
    {
        using (var reader = new BinaryReader(File.OpenRead(filePath)))
        {
            // The header's int at 0x0D points to the image section: a 16-byte sentinel, the
            // section's size, the entry count, then entries of (code, start, size).
            long length = reader.BaseStream.Length;
            if (length < 0x11)
                return null;
            reader.BaseStream.Seek(0x0D, SeekOrigin.Begin);
            int section = reader.ReadInt32();
            if (section < 0x11 || section + 21 > length)
                return null;
            reader.BaseStream.Seek(section + 16, SeekOrigin.Begin);
            reader.ReadInt32();
            int entries = reader.ReadByte();
            for (int i = 0; i < entries; i++)
            {
                byte code = reader.ReadByte();
                int start = reader.ReadInt32();
                int size = reader.ReadInt32();
                if ((code != 2 && code != 6) || start < 0 || size <= 0 || start + (long)size > length)
                    continue;
                reader.BaseStream.Seek(start, SeekOrigin.Begin);
                byte[] data = reader.ReadBytes(size);
                var image = new MemoryStream();
                if (code == 2)
                {
                    // A BMP entry is a DIB: the file header goes in front, its pixels after the
                    // info header and the palette.
                    short bitCount = global::System.BitConverter.ToInt16(data, 14);
                    int colorsUsed = global::System.BitConverter.ToInt32(data, 32);
                    int palette = (bitCount <= 8 ? (colorsUsed == 0 ? 1 << bitCount : colorsUsed) : colorsUsed) * 4;
                    var header = new BITMAPFILEHEADER { bfType = 0x4D42, bfSize = 14 + size, bfOffBits = 14 + global::System.BitConverter.ToInt32(data, 0) + palette };
                    var writer = new BinaryWriter(image);
                    writer.Write(header.bfType);
                    writer.Write(header.bfSize);
                    writer.Write(header.bfReserved1);
                    writer.Write(header.bfReserved2);
                    writer.Write(header.bfOffBits);
                }
                image.Write(data, 0, data.Length);
                image.Position = 0;
                return Image.FromStream(image);
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a preview bitmap for the named drawing file.
    /// </summary>
    internal static Bitmap GetDWGpreview(string fileName) { return (Bitmap)GetDWGthumbnail(fileName); }
    /// <summary>
    /// Returns a bitmap for the named file.
    /// </summary>
    internal static Bitmap GetBitmap(string fileName) { return (Bitmap)GetDWGthumbnail(fileName); }

    /// <summary>
    /// Converts a GDI+ bitmap into a WPF BitmapSource so that Windows Forms images can be used in
    /// WPF views.
    /// </summary>
    public static BitmapSource ToWpfBitmap(this Bitmap bitmap)
    {
        var stream = new MemoryStream();
        bitmap.Save(stream, ImageFormat.Png);
        stream.Position = 0;
        var result = new BitmapImage();
        result.BeginInit();
        result.CacheOption = BitmapCacheOption.OnLoad;
        result.StreamSource = stream;
        result.EndInit();
        result.Freeze();
        return result;
    }

    /// <summary>
    /// Converts a WPF BitmapSource back into a GDI+ bitmap, the reverse of ToWpfBitmap.
    /// </summary>
    public static Bitmap ToWinFormsBitmap(this BitmapSource bitmapsource)
    {
        var stream = new MemoryStream();
        var encoder = new PngBitmapEncoder();
        encoder.Frames.Add(BitmapFrame.Create(bitmapsource));
        encoder.Save(stream);
        return new Bitmap(stream);
    }

    /// <summary>
    /// Removes the given library's entry from the INI file and returns whether it was removed.
    /// </summary>
    public static bool RemoveLibraryFromINI(WelroNo.UI.Model.Library lib, string pathToINI)
    {
        List<WelroNo.UI.Model.Library> libraries = ReadINI(pathToINI, 0);
        if (libraries.RemoveAll(l => l.Equals(lib)) == 0)
            return false;
        ReWriteINI(pathToINI, string.Concat(libraries.ConvertAll(ToINISection)));
        return true;
    }
    /// <summary>
    /// Adds the given library as a new entry at the end of the INI file.
    /// </summary>
    public static void AppendLibraryToINI(WelroNo.UI.Model.Library lib, string pathToINI)
    {
        File.AppendAllText(pathToINI, ToINISection(lib));
    }

    /// <summary>
    /// One library as its INI section: a header, then one key=value line per INIFields key.
    /// </summary>
    internal static string ToINISection(WelroNo.UI.Model.Library lib)
    {
        return "[" + lib.Name + "]" + global::System.Environment.NewLine
            + INIFields.libName + "=" + lib.Name + global::System.Environment.NewLine
            + INIFields.appName + "=" + lib.AppName + global::System.Environment.NewLine
            + INIFields.workDirPath + "=" + lib.Path + global::System.Environment.NewLine
            + INIFields.extension + "=" + lib.Extension + global::System.Environment.NewLine
            + INIFields.status + "=" + lib.Status + global::System.Environment.NewLine
            + INIFields.layerName + "=" + lib.Layer + global::System.Environment.NewLine
            + INIFields.colour + "=" + lib.Colour + global::System.Environment.NewLine;
    }
    /// <summary>
    /// Returns the location of the plugin assembly, used as a base for finding files that ship with
    /// it.
    /// </summary>
    public static string GetAssemblyLocation()
    {
        return global::System.IO.Path.GetDirectoryName(typeof(Helper).Assembly.Location);
    }
}
