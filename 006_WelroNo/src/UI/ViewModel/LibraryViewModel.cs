using System.ComponentModel;
using System.Windows;
using WelroNo.UI.Model;

namespace WelroNo.UI.ViewModel
{
    /// <summary>
    /// Gives Path, Name, Layer and Colour to the add-library dialog. No validation runs, because
    /// the indexer always returns an empty error.
    /// </summary>
    public class LibraryViewModel : ViewModelBase, IDataErrorInfo
    {

        readonly Library _library;

        bool _isSelected;
        RelayCommand _saveCommand;


        /// <summary>
        /// The library argument is ignored, so _library always stays null.
        /// </summary>
        public LibraryViewModel(Library library)
        {
        }



        public string Path { get; set; }
        public string Name { get; set; }
        public string Layer { get; set; }
        public string Colour { get; set; }


        public string Error
        {
            get;
        }

        public string this[string propertyName]
        {
            get
            {
                string error = string.Empty;

                return error;
            }
        }
    }
}
