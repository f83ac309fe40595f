using System.Windows;

namespace FenreLor.CorridorElevation.View
{
    /// <summary>
    /// The Corridor to Elevation dialog over MainViewModel.
    /// </summary>
    public partial class MainView : Window
    {
        public MainView()
        {
            InitializeComponent();
        }
    }
}
