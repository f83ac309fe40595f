/*
 * Only loads its markup; unlike MessageView, it has no handler that sets DialogResult.
 */
using System.Windows;

namespace FenreLor.CorridorElevation.View
{
    /// <summary>
    /// Shows MessageViewModel.Content.
    /// </summary>
    public partial class MessageView1 : Window
    {
        public MessageView1()
        {
            InitializeComponent();
        }
    }
}
