using GIS.Model;
using WMS.Model;

namespace WMS
{
    /// <summary>
    /// Everything read from a capabilities document that is needed to build a map request.
    /// </summary>
    public class WMSCapabilities : IGisDataConfig
    {
        // GisDataConfig
        /// <summary>
        /// Szerokość mapy w pikselach [px]
        /// </summary>
        public GisParam Width { get; set; }
        /// <summary>
        /// Wysokość mapy w pikselach [px]
        /// </summary>
        public GisParam Height { get; set; }
        /// <summary>
        /// wersja usługi WMS (1.1.0,1.1.1,1.3.0)
        /// </summary>
        public WMSVersion Version { get; set; }
        /// <summary>
        /// informacje o podawanych warstwach
        /// </summary>
        public GisLayers Layers { get; set; }
        /// <summary>
        /// informacje o podawanych systemow korodynacji
        /// </summary>
        public WMSCRSs CRS { get; set; }
        /// <summary>
        /// informacje o podawanych formatach  obrazu
        /// </summary>
        public WMSImages ImagesFormats { get; set; }


        public WMSServer Server { get; set; }
        public string Title { get; set; }
        public WMSCapabilities()
        {
            CRS = new WMSCRSs();
            ImagesFormats = new WMSImages();
            // Goes through the factory method so the same layer-list type is used here and
            // wherever newGisLayers is called.
            Layers = newGisLayers();
        }

        public override string ToString()
         => Server?.ToString() + "|" + Layers?.Value() + "|" + CRS?.ToString() + "|" + Version?.ToString()
            + "|" + ImagesFormats?.ToString() + "|" + Width?.ToString() + "x" + Height?.ToString();
        

        private WMSStyles Styles(GisLayers layers)
        {
            return new WMSStyles();
        }
        /// <summary>
        /// True only when every part needed to build a request is set. Width and Height come only
        /// from MaxWidth and MaxHeight, so a service that omits them never counts as valid.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (Width == null) return false;
                if (Height == null) return false;
                if (Version == null) return false;
                if (Layers == null) return false;
                if (CRS == null) return false;
                if (ImagesFormats == null) return false;
                
                
                if (Server == null) return false;

                return true;
            }
            
        }

        public GisLayers newGisLayers() => new WMSLayers();
        
    }
}
