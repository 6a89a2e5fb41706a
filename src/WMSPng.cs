/*
 * PNG format parameter whose query text also appends a transparency parameter set to true.
 */
namespace WMS
{
    public class WMSPng : WMSImage
    {
        public WMSPng() : base() { }
        public WMSPng(int w, int h) : base(w, h) { }
        public override string Extension() => "png";
        public override string ToString() => base.ToString() + "&" + new WMSTransparent(true);
    }
}
