using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;

namespace WelroNo.UI.Model
{
    /// <summary>
    /// List wrapper over one DwgBlock; name, path and image read and write straight through to that
    /// block.
    /// </summary>
    public class DwgBlockViewModel : ViewBase
    {
        /// <summary>
        /// Public and shared: edits made through this wrapper change the same block object others
        /// hold.
        /// </summary>
        public DwgBlock drawingBlock;

        /// <summary>
        /// Setters here never call OnPropertyChanged, so bound views are not told when a value
        /// changes through them.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public DwgBlockViewModel(DwgBlock drawingBlock)
        {
            this.drawingBlock = drawingBlock;
        }

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of name.
        /// </summary>
        public string FileName { get => drawingBlock.FileName; set => drawingBlock.FileName = value; }

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of address.
        /// </summary>
        public string FilePath { get => drawingBlock.FilePath; set => drawingBlock.FilePath = value; }

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of image.
        /// </summary>
        public Bitmap Image { get => drawingBlock.Image; set => drawingBlock.Image = value; }

        /// <summary>
        /// Raises the PropertyChanged event for the given property.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // Null when no handler is subscribed; raising without this check would throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
