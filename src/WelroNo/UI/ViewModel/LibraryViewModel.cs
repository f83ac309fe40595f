/*
 * Wraps a Library for the add-library dialog. Path, Name, Layer and Colour read and write straight
 * through to that library, and the setters raise no change notification. The IDataErrorInfo
 * members return the library's own Error and per-property messages, and LibraryView closes with
 * true only while Error is null.
 */
using System.ComponentModel;
using System.Windows;
using WelroNo.UI.Model;

namespace WelroNo.UI.ViewModel
{
    /// <summary>
    /// Gives Path, Name, Layer and Colour of its library to the add-library dialog, with the
    /// library's validation.
    /// </summary>
    public class LibraryViewModel : ViewModelBase, IDataErrorInfo
    {

        readonly Library _library;

        bool _isSelected;
        RelayCommand _saveCommand;


        public LibraryViewModel(Library library)
        {
            _library = library;
        }



        public string Path { get => _library.Path; set => _library.Path = value; }
        public string Name { get => _library.Name; set => _library.Name = value; }
        public string Layer { get => _library.Layer; set => _library.Layer = value; }
        public string Colour { get => _library.Colour; set => _library.Colour = value; }


        public string Error
        {
            get => _library.Error;
        }

        public string this[string propertyName]
        {
            get
            {
                return _library[propertyName];
            }
        }
    }
}
