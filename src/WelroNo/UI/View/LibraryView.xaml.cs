using Autodesk.AutoCAD.EditorInput;
using WelroNo.UI.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace WelroNo.UI.View
{
    /// <summary>
    /// Interaction logic for LibraryView.xaml
    /// </summary>
    public partial class LibraryView : Window
    {
        /// <summary>
        /// Plain dialog window; its result and the LibraryViewModel in DataContext are read by the
        /// caller.
        /// </summary>
        public LibraryView()
        {
            InitializeComponent();
            DataContext = new LibraryViewModel(new WelroNo.UI.Model.Library());
        }

        /// <summary>
        /// Closes with true only when the library has no validation error.
        /// </summary>
        private void OK_Click(object sender, RoutedEventArgs e)
        {
            if (((LibraryViewModel)DataContext).Error == null)
                DialogResult = true;
        }
        public LibraryViewPresenter ViewModel { get; set; }
    }
}
