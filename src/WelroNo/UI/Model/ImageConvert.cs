using System.Drawing;
using WelroNo.Utils;

namespace WelroNo.UI.Model
{
    /// <summary>
    /// Makes the list's previews from the drawings' own preview images.
    /// </summary>
    public class ImageConvert
    {
        /// <summary>
        /// Sets the block's ImageB to its drawing's preview at the given width, keeping its
        /// proportions; a blank square stands in for a drawing without one.
        /// </summary>
        public void GeneratePreview(DwgBlock block, double width)
        {
            int w = (int)width;
            Bitmap preview = Helper.GetDWGpreview(block.FilePath);
            Bitmap image;
            if (preview == null)
            {
                image = new Bitmap(w, w);
                using (Graphics g = Graphics.FromImage(image))
                    g.Clear(Color.White);
            }
            else
            {
                image = new Bitmap(preview, w, System.Math.Max(1, w * preview.Height / preview.Width));
            }
            block.Image = image;
            block.ImageB = image.ToWpfBitmap();
        }
    }
}
