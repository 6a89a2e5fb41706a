/*
 * Turns a bounding box into the BBOX request value, with "." as decimal separator, and chooses the
 * axis order from the service version; a missing box yields a warning text instead of numbers.
 */
using GIS.Model;
using Library;

namespace WMS
{
    public class WMSBBox : GisParam
    {
        private BBox bBox;
        private WMSVersion _ver;
        public WMSBBox(BBox bBox, WMSVersion ver)
        {
            this.bBox = bBox;
            _ver = ver;
        }
        public override string Label() => "BBOX";
        public override string Value()
        {
            if (bBox == null) return "WMSBBox range not selected!";
            System.Globalization.NumberFormatInfo format = new System.Globalization.NumberFormatInfo();
            format.NumberDecimalSeparator = ".";
            // Version 1.3.0 puts Y first: Min (14.1, 49) and Max (24.2, 54.8) give
            // "49,14.1,54.8,24.2", while any other version, or none, gives "14.1,49,24.2,54.8".
            if (_ver is WMS_Ver1_3_0)
            {
                return bBox.Min.Y.ToString(format) + "," + bBox.Min.X.ToString(format) + ","
                    + bBox.Max.Y.ToString(format) + "," + bBox.Max.X.ToString(format);
            }
                return bBox.Min.X.ToString(format) + "," + bBox.Min.Y.ToString(format) + ","
                + bBox.Max.X.ToString(format) + "," + bBox.Max.Y.ToString(format);
        }

    }
}
