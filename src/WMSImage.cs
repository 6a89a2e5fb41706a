/*
 * Base for image format parameters. Each format carries the requested pixel size, and ToString
 * writes format, width and height together, for example "FORMAT=image/png&WIDTH=800&HEIGHT=600".
 */
using GIS.Model;

namespace WMS
{
    public abstract class WMSImage : GisParam
    {
        public abstract string Extension();
        public int W;
        public int H;

        public WMSImage()
        {
            W = 0;
            H = 0;
        }
        public WMSImage(int w, int h)
        {
            W = w;
            H = h;
        }
        public override string ToString() => Label() + "=image/" + Extension()+"&WIDTH=" + W.ToString() + "&HEIGHT=" + H.ToString();
        public override string Label() => "FORMAT";
        public override string Value() => Extension();
        /// <summary>
        /// Sizes from the parameterless constructor are 0, so such images fail until both sides are
        /// set to at least 1.
        /// </summary>
        internal static bool IsValid(WMSImage image)
        {
            if (image == null) return false;
            if (image.H < 1) return false;
            if (image.W < 1) return false;
            
            return true;
        }
    }
}
