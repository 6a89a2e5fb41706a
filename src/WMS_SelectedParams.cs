using GIS.Model;
using Library;

namespace WMS
{
    /// <summary>
    /// The parts of a map request that a caller chose from the capabilities.
    /// </summary>
    public class WMS_SelectedParams
    {
        public WMSServer Server { get; set; }
        public WMSVersion ServiceVersion { get; set; }
        public WMSCoordinates CRS { get; set; }
        public WMSImage Image { get; set; }
        public BBox Range { get; set; }
        public GisLayers Layers { get; set; }
        public WMSStyles Styles { get; set; }
    }
}
