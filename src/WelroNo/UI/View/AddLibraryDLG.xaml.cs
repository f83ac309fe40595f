/*
 * Handles a dialog that creates a root library or edits the root or sub-library selected in the
 * parent's tree. The constructor picks the mode, and the edit modes fill the fields from the
 * selected tree item. On OK the input is validated and a Library is built from the fields. For a
 * root edit, the old entry is first removed from its INI. The library is then saved and the parent
 * tree updated. A colour chosen in the AutoCAD dialog is kept as text in tbColour and shown as the
 * rectangle's fill.
 */
namespace WelroNo.UI.View;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using WelroNo.UI.Model;
using System.Windows.Forms;
using Autodesk.AutoCAD.Colors;
using Image = System.Drawing.Image;
using Bitmap = System.Drawing.Bitmap;

public partial class AddLibraryDLG : Window
{
    private DwgExplorerDialog _parent;
    /// <summary>
    /// At most one of LibToEdit and SubLibToEdit is set, and only in the edit modes; both stay null
    /// when creating, so a fresh Library is built.
    /// </summary>
    private Library LibToEdit;
    private Library SubLibToEdit;
    private WelroNo.Utils.Helper.CreateOrEditLib _mode;
    bool isRootLibrary;

    #region INITIAL

    public AddLibraryDLG(DwgExplorerDialog parent, WelroNo.Utils.Helper.CreateOrEditLib mode)
    {
        InitializeComponent();
        _parent = parent;
        _mode = mode;
        // True for both CreateNewRootLibrary and EditExistingRootLibrary; it decides which of the
        // two edit fields is filled and read.
        isRootLibrary = mode != WelroNo.Utils.Helper.CreateOrEditLib.EditExistingSubLibrary;
        if (mode == WelroNo.Utils.Helper.CreateOrEditLib.CreateNewRootLibrary)
            MyInitCreateNewLibrary();
        else
            MyInitEditExistingLibrary();
    }


    private void MyInitEditExistingLibrary()
    {
        // Requires the parent tree's selected item to be a TreeViewItem whose DataContext is a
        // Library; with nothing selected, the cast yields null and reading DataContext throws.
        Library lib = (Library)((TreeViewItem)_parent.treeview_Folders.SelectedItem).DataContext;
        if (isRootLibrary)
            LibToEdit = lib;
        else
            SubLibToEdit = lib;
        tbBrowse.Text = lib.Path;
        tbLibName.Text = lib.Name;
        tbLayer.Text = lib.Layer;
        // The stored colour goes through changeDlgColorField, so a "#FFRRGGBB" value is shortened
        // and the preview rectangle is filled.
        changeDlgColorField(lib.Colour);
    }


    private void MyInitCreateNewLibrary() { CleanAllFields(); }

    private void CleanAllFields()
    {
        tbBrowse.Text = "";
        tbLibName.Text = "";
        tbLayer.Text = "";
        // An empty string clears both the colour text and the rectangle fill.
        changeDlgColorField("");
    }

    #endregion
    #region FUNCS

    private Library CreateLibraryFromFormFields()
    {
        Library source = isRootLibrary ? LibToEdit : SubLibToEdit;
        // When editing, a new Library is built from the edited one, and the assignments below
        // change only that new object, not the one in the tree.
        Library lib = source == null ? new Library(tbBrowse.Text) : new Library(source);
        lib.Path = tbBrowse.Text;
        lib.Name = tbLibName.Text;
        lib.Layer = tbLayer.Text;
        lib.Colour = tbColour.Text;
        return lib;
    }
    #endregion

    #region button Clicks
    private void btnCancel_Click(object sender, RoutedEventArgs e)
    {
        // The bubbling cancel event is raised before DialogResult is set, so its handlers run
        // while the window is still open; setting DialogResult closes a window shown with
        // ShowDialog.
        RaiseEvent(new RoutedEventArgs(CancelButtonClickEvent));
        DialogResult = false;
    }

    private void btnOK_Click(object sender, RoutedEventArgs e)
    {
        List<string> errors = ValidateInput();
        // All messages are shown together in one box, and the dialog stays open so the user can
        // correct the fields.
        if (errors.Count > 0)
        {
            System.Windows.MessageBox.Show(string.Join("\n", errors));
            return;
        }
        Library lib = CreateLibraryFromFormFields();
        // An edited root library leaves the root list under its old entry before it is saved.
        if (_mode == WelroNo.Utils.Helper.CreateOrEditLib.EditExistingRootLibrary)
            WelroNo.Utils.Helper.RemoveLibraryFromINI(LibToEdit, LibToEdit.IniPath);
        lib.SaveIni();
        // Both edit modes, root and sub, update the existing tree node; only a new root library
        // adds a node.
        if (_mode == WelroNo.Utils.Helper.CreateOrEditLib.CreateNewRootLibrary)
            _parent.AddLibraryToTreeView(lib);
        else
            _parent.EditLibraryInTreeView(lib);
        DialogResult = true;
    }

    private void Browse_Click(object sender, RoutedEventArgs e)
    {
        // The folder browser starts at the current text; if it is cancelled, tbBrowse keeps its
        // value.
        using (var dialog = new FolderBrowserDialog { SelectedPath = tbBrowse.Text })
        {
            if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                tbBrowse.Text = dialog.SelectedPath;
        }
    }
    #endregion

    #region validation
    /// <summary>
    /// Whitespace-only input counts as missing; for example, "   " trims to empty.
    /// </summary>
    private static bool IsStringMissing(string value) { return value == null || value.Trim() == string.Empty; }

    /// <summary>
    /// The folder's existence is checked only when OK is pressed.
    /// </summary>
    private static bool IsValidPathAddress(string value) { return System.IO.Directory.Exists(value); }

    public static readonly RoutedEvent CancelButtonClickEvent = EventManager.RegisterRoutedEvent(
        nameof(CancelButtonClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AddLibraryDLG));
    // Provide CLR accessors for the event
    public event RoutedEventHandler? CancelButtonClick
    { add { AddHandler(CancelButtonClickEvent, value); } remove { RemoveHandler(CancelButtonClickEvent, value); } }

    private static bool IsValidLayerName(string value)
    {
        // A name containing any listed character fails; for example, "Walls:1" is rejected because
        // of ':'.
        return !IsStringContainsCharArr(value, new[] { '<', '>', '/', '\\', '"', ':', ';', '?', '*', '|', ',', '=', '`' });
    }

    private static bool IsStringContainsCharArr(string str, char[] arr) { return str.IndexOfAny(arr) >= 0; }

    /// <summary>
    /// Path errors are either missing or not existing, never both. The name and the layer are
    /// checked separately, so three empty fields give three messages.
    /// </summary>
    private List<string> ValidateInput()
    {
        var errors = new List<string>();
        if (IsStringMissing(tbBrowse.Text))
            errors.Add(global::WelroNo.Resources.Library_Path_is_missing);
        else if (!IsValidPathAddress(tbBrowse.Text))
            errors.Add(global::WelroNo.Resources.Library_Path_is_not_exist);
        if (IsStringMissing(tbLibName.Text))
            errors.Add(global::WelroNo.Resources.Library_name_is_missing);
        if (IsStringMissing(tbLayer.Text))
            errors.Add(global::WelroNo.Resources.Layer_name_is_missing);
        else if (!IsValidLayerName(tbLayer.Text))
            errors.Add(global::WelroNo.Resources.Layer_name_wrong);
        return errors;
    }
    #endregion

    #region checkbox
    private void chStatus_Checked(object sender, RoutedEventArgs e) { }

    private void chStatus_Unchecked(object sender, RoutedEventArgs e) { }

    private void chStatus_Click(object sender, RoutedEventArgs e) { }
    #endregion
#region ЦВЕТОВЫЕ СХЕМЫ - хеш колор, ColorMethod и колор для Rectangle
/// <summary>
/// позволяет вытащить из строки RGB Color объект.
/// </summary>
/// <param name="rgb"></param>
/// <returns></returns>
    private System.Windows.Media.Color RGB2Color(string rgb)
    {
        // A comma form such as "255,0,128" is read as three bytes, and a part outside 0..255
        // throws. Any other text, such as "#1A2B3C" or "Red", goes to WPF's ColorConverter, which
        // throws on text it cannot read.
        if (rgb.Contains(","))
        {
            string[] parts = rgb.Split(',');
            return System.Windows.Media.Color.FromRgb(byte.Parse(parts[0]), byte.Parse(parts[1]), byte.Parse(parts[2]));
        }
        return (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(rgb);
    }


    /// <summary>
    /// вызывается по кнопке, формирует цвет для фигуры в диалоге, а также очищает лейбл от #FF и оставляет только RGB
    /// </summary>
    private void btn_ChooseColor_Click(object sender, RoutedEventArgs e)
    {
        // ShowColorDialog returns null on cancel. Otherwise only its third entry, the "#RRGGBB"
        // form, reaches the form, and the method and value entries are not used here.
        string[] color = WelroNo.Utils.ColorUtils.ShowColorDialog(tbColour.Text);
        if (color != null)
            changeDlgColorField(color[2]);
    }


    /// <summary>
    /// пришел str в формате: ByAci:0:23:18Хеш колор - мы из него выбираем 20-21-22-23 - 4 последних цифр и выкидываем все остальное,
    /// а это Хеш колор - его нужно парсить подобным образом, и есть второй вариант, когда даже после ":" не идут четкие цифры, а определенный интересный хеш-код цвета, 
    /// который тоже нужно ставить в rectangle по основному цвету заливки, а метод, код и цифры цвета по умолчанию засовывать в поля формы
    /// </summary>
    /// <param name="str"></param>
    private void changeDlgColorField(string str)
    {
        str = str ?? "";
        // "#FF1A2B3C" has 9 characters and an opaque alpha prefix, so it becomes "#1A2B3C"; a
        // value with any other alpha is kept as it is.
        if (str.Length == 9 && str.StartsWith("#FF"))
            str = "#" + str.Substring(3);
        tbColour.Text = str;
        rec_Color.Fill = str == "" ? null : new SolidColorBrush(RGB2Color(str));
    }
#endregion
}
