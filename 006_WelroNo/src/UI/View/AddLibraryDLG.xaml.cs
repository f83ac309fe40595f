namespace WelroNo.UI.View;
#pragma warning disable
using System.Collections.Generic;
using System.Runtime.CompilerServices;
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
    /// <summary>
    /// Owner dialog; it receives the new or edited library once OK is pressed.
    /// </summary>
    private DwgExplorerDialog _parent;
    /// <summary>
    /// Root library being edited; used in the edit modes.
    /// </summary>
    private Library LibToEdit;
    /// <summary>
    /// Sub library being edited; used only in EditExistingSubLibrary mode.
    /// </summary>
    private Library SubLibToEdit;
    private WelroNo.Utils.Helper.CreateOrEditLib _mode;
    bool isRootLibrary;

    #region INITIAL

    /// <summary>
    /// The mode chooses whether fields start empty or are filled from the library being edited.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    public AddLibraryDLG(DwgExplorerDialog parent, WelroNo.Utils.Helper.CreateOrEditLib mode) { }


    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void MyInitEditExistingLibrary() { }


    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void MyInitCreateNewLibrary() { }

    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void CleanAllFields() { }

    #endregion
    #region FUNCS

    /// <summary>
    /// Builds a Library from the current text in the dialog's fields.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private Library CreateLibraryFromFormFields() { return default; }
    #endregion

    #region button Clicks
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void btnCancel_Click(object sender, RoutedEventArgs e) { }

    /// <summary>
    /// Runs validation and closes the dialog only when no error messages come back.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void btnOK_Click(object sender, RoutedEventArgs e) { }

    /// <summary>
    /// Opens a folder picker and puts the chosen path into the path field.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void Browse_Click(object sender, RoutedEventArgs e) { }
    #endregion

    #region validation
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsStringMissing(string value) { return default; }

    /// <summary>
    /// Checks that the path text refers to a folder that exists.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsValidPathAddress(string value) { return default; }

    /// <summary>
    /// Registered routed event raised for Cancel; it bubbles, so parent elements can handle it.
    /// </summary>
    public static readonly RoutedEvent CancelButtonClickEvent = EventManager.RegisterRoutedEvent(
        nameof(CancelButtonClick), RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AddLibraryDLG));
    // Provide CLR accessors for the event
    public event RoutedEventHandler? CancelButtonClick
    {[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]add { }[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]remove { }}

    /// <summary>
    /// Checks the layer text for characters that AutoCAD does not allow in layer names.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsValidLayerName(string value) { return default; }

    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private static bool IsStringContainsCharArr(string str, char[] arr) { return default; }

    /// <summary>
    /// Returns a list of messages for every field that fails its check; an empty list means the
    /// input can be saved.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private List<string> ValidateInput() { return default; }
    #endregion

    #region checkbox
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void chStatus_Checked(object sender, RoutedEventArgs e) { }

    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void chStatus_Unchecked(object sender, RoutedEventArgs e) { }

    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void chStatus_Click(object sender, RoutedEventArgs e) { }
    #endregion
#region ЦВЕТОВЫЕ СХЕМЫ - хеш колор, ColorMethod и колор для Rectangle
/// <summary>
/// позволяет вытащить из строки RGB Color объект.
/// </summary>
/// <param name="rgb"></param>
/// <returns></returns>
[global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private System.Windows.Media.Color RGB2Color(string rgb) { return default; }


    /// <summary>
    /// вызывается по кнопке, формирует цвет для фигуры в диалоге, а также очищает лейбл от #FF и оставляет только RGB
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void btn_ChooseColor_Click(object sender, RoutedEventArgs e) { }


    /// <summary>
    /// пришел str в формате: ByAci:0:23:18Хеш колор - мы из него выбираем 20-21-22-23 - 4 последних цифр и выкидываем все остальное,
    /// а это Хеш колор - его нужно парсить подобным образом, и есть второй вариант, когда даже после ":" не идут четкие цифры, а определенный интересный хеш-код цвета, 
    /// который тоже нужно ставить в rectangle по основному цвету заливки, а метод, код и цифры цвета по умолчанию засовывать в поля формы
    /// </summary>
    /// <param name="str"></param>
    [global::System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
    private void changeDlgColorField(string str) { }
#endregion
}
