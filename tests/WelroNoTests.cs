/*
 * Tests the block-library helpers on files in a fresh temporary folder. The root list beside the
 * assembly is written, read back and trimmed one library at a time. A library is built from a
 * sub-library .ini file, from a plain folder, and from a missing file. Thumbnails are read out of
 * a minimal drawing file that the test writes by hand. Last, the library view model's validation
 * messages are checked field by field.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using WelroNo.UI.Model;
using WelroNo.UI.ViewModel;
using WelroNo.Utils;
using Xunit;

public class WelroNoTests : IDisposable
{
    /// <summary>
    /// Each test instance gets its own folder, and Dispose deletes it recursively.
    /// </summary>
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
    /// <summary>
    /// The root list sits beside the test assembly and is shared between runs, so it is deleted
    /// both before use and in Dispose.
    /// </summary>
    readonly string rootList = Path.Combine(Helper.GetAssemblyLocation(), "ElritiaLibList.ini");

    public void Dispose()
    {
        Directory.Delete(dir, true);
        File.Delete(rootList);
    }

    [Fact]
    public void RootList_SavesReadsBackAndRemovesOneLibrary()
    {
        File.Delete(rootList);
        var blocks = new Library(dir) { Name = "Blocks", AppName = "app", Extension = "dwg", Status = "on", Layer = "L-1", Colour = "#FF0000" };
        var signs = new Library(Path.Combine(dir, "signs")) { Name = "Signs" };
        // Each SaveIni adds its library to the root list, so the list is expected to hold two
        // entries in the order they were saved.
        blocks.SaveIni();
        signs.SaveIni();

        var read = Helper.ReadINI(rootList, 0);
        Assert.Equal(2, read.Count);
        Assert.Equal(new[] { "Blocks", "app", dir, "dwg", "on", "L-1", "#FF0000" },
            new[] { read[0].Name, read[0].AppName, read[0].Path, read[0].Extension, read[0].Status, read[0].Layer, read[0].Colour });

        Assert.True(Helper.RemoveLibraryFromINI(blocks, rootList));
        Assert.Equal(new[] { "Signs" }, Helper.ReadINI(rootList, 0).ConvertAll(l => l.Name));
        // Once the entry is gone, a second removal returns false.
        Assert.False(Helper.RemoveLibraryFromINI(blocks, rootList));
    }

    [Fact]
    public void Library_FromSubLibraryIni_FromFolder_AndMissingFileThrows()
    {
        string ini = Path.Combine(dir, "ElritiaSubLib.ini");
        File.WriteAllText(ini, "[Pipes]\r\nlibrary_name=Pipes\r\nlayer_name=P-PIPE\r\ncolour=3\r\n");
        var sub = new Library(ini, 1);
        // A library read from a sub-library file takes the file's folder as DirPath.
        Assert.Equal(new[] { "Pipes", dir, "P-PIPE", "3" }, new[] { sub.Name, sub.DirPath, sub.LayerName, sub.Colour });
        Assert.Equal(1, sub.type);

        var folder = new Library(dir, 1);
        Assert.Equal(dir, folder.Path);
        // A library made from a folder is named after the folder's last path component.
        Assert.Equal(Path.GetFileName(dir), folder.Name);

        // A path ending in .ini must exist; a missing one throws instead of being read as a
        // folder.
        Assert.Throws<FileNotFoundException>(() => new Library(Path.Combine(dir, "none.ini"), 1));
    }

    static byte[] Drawing(int code, byte[] entry)
    {
        // Header pointer at 0x0D to the image section at 0x20: sentinel, size, count, one entry.
        var file = new MemoryStream();
        var w = new BinaryWriter(file);
        w.Write(new byte[0x0D]);
        w.Write(0x20);
        // This pads from 0x11, just after the four-byte pointer, up to 0x20.
        w.Write(new byte[0x20 - 0x11]);
        w.Write(new byte[16]);
        w.Write(0);
        w.Write((byte)1);
        w.Write((byte)code);
        // The data starts after the sentinel, size, count and this nine-byte entry header: 0x20 +
        // 16 + 4 + 1 + 9 = 62.
        w.Write(0x20 + 16 + 4 + 1 + 9);
        w.Write(entry.Length);
        w.Write(entry);
        return file.ToArray();
    }

    [Fact]
    public void GetDWGthumbnail_ReadsBmpAndPngEntries_AndNullWithoutOne()
    {
        var bitmap = new Bitmap(3, 2);
        bitmap.SetPixel(1, 1, Color.Red);
        var bmp = new MemoryStream();
        bitmap.Save(bmp, ImageFormat.Bmp);
        var png = new MemoryStream();
        bitmap.Save(png, ImageFormat.Png);

        string path = Path.Combine(dir, "a.dwg");
        // Dropping the 14-byte BMP file header leaves the device-independent bitmap, which is how
        // entry code 2 is stored; code 6 holds a whole PNG.
        byte[] dib = new byte[bmp.Length - 14];
        Array.Copy(bmp.ToArray(), 14, dib, 0, dib.Length);
        foreach (var (code, data) in new[] { (2, dib), (6, png.ToArray()) })
        {
            File.WriteAllBytes(path, Drawing(code, data));
            var image = (Bitmap)Helper.GetDWGthumbnail(path);
            Assert.Equal(new Size(3, 2), image.Size);
            Assert.Equal(Color.Red.ToArgb(), image.GetPixel(1, 1).ToArgb());
        }

        File.WriteAllBytes(path, Drawing(3, new byte[8]));
        // A drawing whose only image entry has code 3 gives no thumbnail.
        Assert.Null(Helper.GetDWGthumbnail(path));
    }

    [Fact]
    public void LibraryViewModel_ShowsTheLibrarysValidation()
    {
        // The view model reports its errors through a string indexer per property, while Error
        // reads "Error" if any field fails and null otherwise.
        var vm = new LibraryViewModel(new Library()) { Path = "blocks\\pipes", Layer = "L", Colour = "#00FF00" };
        Assert.Equal("Name cannot be empty", vm["Name"]);
        Assert.Equal("Error", vm.Error);
        vm.Name = "Pipes";
        // The relative path with a backslash passes, so naming the library is enough to clear
        // Error.
        Assert.Null(vm.Error);

        vm.Path = "C:\\blocks";
        Assert.Null(vm["Path"]);
        vm.Path = "C:\\blocks:old";
        // A colon anywhere after the drive letter makes the path invalid.
        Assert.Equal("Invalid character(s) found path address", vm["Path"]);
        vm.Colour = "#GG";
        Assert.NotNull(vm["Colour"]);
    }
}
