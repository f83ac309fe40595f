using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Media;

namespace WelroNo.UI.Model
{
    /// <summary>
    /// Plain holder for one drawing block: name, path, preview bitmap, layer and colour. No field
    /// is checked on set, so any of them may be null.
    /// </summary>
    public class DwgBlock : INotifyPropertyChanged
    {
        /// <summary>
        /// Raised when the preview (ImageB) is set, so the list shows it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        private string _fileName;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of name.
        /// </summary>
        public string FileName { get => _fileName; set => _fileName = value; }

        /// <summary>
        /// FileName under the name the list and its filter use.
        /// </summary>
        public string Name => FileName;

        private string _filePath;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of address.
        /// </summary>
        public string FilePath { get => _filePath; set => _filePath = value; }

        /// <summary>
        /// The folder of FilePath.
        /// </summary>
        public string DirPath => Path.GetDirectoryName(FilePath);

        private Bitmap _image;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of image.
        /// </summary>
        public Bitmap Image { get => _image; set => _image = value; }

        private string _layer;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of layer.
        /// </summary>
        public string Layer { get => _layer; set => _layer = value; }

        private string _colour;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of colour.
        /// </summary>
        public string Colour { get => _colour; set => _colour = value; }

        /// <summary>
        /// WPF image source kept apart from Image; neither constructor fills it, so it stays null
        /// until set from outside.
        /// </summary>
        private ImageSource _imageB;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of image.
        /// </summary>
        public ImageSource ImageB
        {
            get => _imageB;
            set
            {
                _imageB = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ImageB)));
            }
        }

        /// <summary>
        /// Starts at zero; nothing shown here reads or changes it.
        /// </summary>
        private int _coloureType = 0;

        /// <summary>
        /// Gets or sets a value indicating the judgment criteria of colour type.
        /// </summary>
        public int ColoureType { get => _coloureType; set => _coloureType = value; }

        /// <summary>
        /// Initialize an object of the drawingBlock class.
        /// </summary>
        /// <param name="name"> A string name as a parameter's name. </param>
        /// <param name="path"> A string name as a parameter's path. </param>
        /// <param name="image"> A bitmap as the block's image. </param>
        public DwgBlock(string name, string path, Bitmap image)
        {
            this.FileName = name;
            this.FilePath = path;
            this.Image = image;
        }

        /// <summary>
        /// Initialize an object of the drawingBlock class.
        /// </summary>
        /// <param name="name"> A string name as a parameter's name. </param>
        /// <param name="path"> A string name as a parameter's path. </param>
        public DwgBlock(string name, string path)
        {
            // Blocks built this way have no preview, so display code must allow a null Image.
            this.FileName = name;
            this.FilePath = path;
            this.Image = null;
        }

        /// <summary>
        /// One block per drawing file, in the files' order.
        /// </summary>
        public static IEnumerable<DwgBlock> FromFileList(IEnumerable<FileInfo> files)
        {
            return files.Select(f => new DwgBlock(f.Name, f.FullName));
        }

        /// <summary>
        /// Comma-joined, so a name or path that itself holds a comma cannot be split back apart.
        /// Null parts show as empty, e.g. "A,C:\\b.dwg,," when layer and colour are unset.
        /// </summary>
        public override string ToString()
        {
            return this.FileName + ',' + this.FilePath + ',' + this.Layer + ',' + this.Colour;
        }
    }
}
