namespace WelroNo.Utils;
#pragma warning disable
using System.Collections.Generic;
using System.IO;

using System.Drawing;
using Image = System.Drawing.Image;
using Bitmap = System.Drawing.Bitmap;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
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
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static global::System.Windows.Media.ImageSource ToImageSource(this global::System.Drawing.Bitmap bitmap) { return default; }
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
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static global::Autodesk.AutoCAD.Colors.ColorMethod ConvertStringToColorMethod(string str) { return default; }
    /// <summary>
    /// Opens a colour picker seeded with the given colour string and returns the result as an array
    /// of strings rather than a single colour.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static string[] ShowColorDialog(string str) { return default; }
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
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static void ReWriteINI(string pathToINI, string content) { }

    /// <summary>
    /// Чтение INI функция
    /// </summary>
    /// <param name="path">путь к файлу</param>
    /// <param name="type">0-уровень, 1-сабфайл, 2-наборы папок</param>
    /// <returns>списка объектов библиотек</returns>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static List<WelroNo.UI.Model.Library> ReadINI(string path, int type) { return default; }

    /// <summary>
    /// строит длинную стрку типа: 1.2 mb and 35 items, в которой есть размер и количество файлов
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static string BuildTreeNodeBlockCounter(DirectoryInfo dirName, string[] filesOfType) { return default; }

    /// <summary>
    ///  открытие файла и разбор его на токены | есть переменная, что принимает в себя или путь к файлу, или его содержимое
    ///  в отдельные подпапки. Сабфайл с библиотеками или набором папок
    /// </summary>
    /// <param name="content">путь к файлу либо его непосредственное содержимое</param>
    /// <param name="type">0 - основной файл, 1 - сабфайл со всеми библиотеками (path это полный путь с именем файла)</param>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private static List<WelroNo.UI.Model.Library> ParseMainINI(string content, int type, string optionalPath = "default string") { return default; }
    /// <summary>
    /// очистка стринг от ненужных частей
    /// </summary>
    /// <param name="str">дано</param>
    /// <param name="pattern">такоеТо</param>
    /// <returns>строчка без тѣх строк, котѡрыѧ предыдущими</returns>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private static string CleanString(string str, string pattern) { return default; }

    /// <summary>
    /// Подсчет количества файлов в определенной папке.
    /// </summary>
    /// <param name="path">Путь</param>
    /// <param name="filesOfType">Массив расширений, которые надо посчитать без точки.</param>
    /// <returns>Общее количество файлов.</returns>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static int CountFilesInDirectory(string path, string[] filesOfType) { return default; }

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
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static Image GetDWGthumbnail2(string filePath) { return default; }

    /// <summary>
    /// Returns the thumbnail image stored in the drawing file at the given path.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static Image GetDWGthumbnail(string filePath) { return default; }

    /// <summary>
    /// Returns a preview bitmap for the named drawing file.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    internal static Bitmap GetDWGpreview(string fileName) { return default; }
    /// <summary>
    /// Returns a bitmap for the named file.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    internal static Bitmap GetBitmap(string fileName) { return default; }

    /// <summary>
    /// Converts a GDI+ bitmap into a WPF BitmapSource so that Windows Forms images can be used in
    /// WPF views.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static BitmapSource ToWpfBitmap(this Bitmap bitmap) { return default; }

    /// <summary>
    /// Converts a WPF BitmapSource back into a GDI+ bitmap, the reverse of ToWpfBitmap.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static Bitmap ToWinFormsBitmap(this BitmapSource bitmapsource) { return default; }

    /// <summary>
    /// Removes the given library's entry from the INI file and returns whether it was removed.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static bool RemoveLibraryFromINI(WelroNo.UI.Model.Library lib, string pathToINI) { return true; }
    /// <summary>
    /// Adds the given library as a new entry at the end of the INI file.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static void AppendLibraryToINI(WelroNo.UI.Model.Library lib, string pathToINI) { }
    /// <summary>
    /// Returns the location of the plugin assembly, used as a base for finding files that ship with
    /// it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetAssemblyLocation() { return default; }
}
