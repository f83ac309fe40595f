using System.Windows;

namespace FenreLor.CorridorElevation.View
{
    /// <summary>
    /// A modal question over MessageViewModel.Content: OK answers true, Cancel false.
    /// </summary>
    public partial class MessageView : Window
    {
        public MessageView()
        {
            InitializeComponent();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
