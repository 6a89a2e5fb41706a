using System.Collections.Generic;
using System.Drawing;

namespace GIS.Utils
{
    public class Histogram
    {
        /// <summary>
        /// True when the image holds more than the given number of distinct colours; stops reading
        /// as soon as it has seen one more.
        /// </summary>
        public bool HasMoreColors(string path, int colors)
        {
            HashSet<int> seen = new HashSet<int>();
            using (Bitmap bitmap = new Bitmap(path))
            {
                for (int y = 0; y < bitmap.Height; y++)
                {
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        seen.Add(bitmap.GetPixel(x, y).ToArgb());
                        if (seen.Count > colors) return true;
                    }
                }
            }
            return false;
        }
    }
}
