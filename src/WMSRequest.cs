/*
 * Collects the parts of a WMS map request and writes them as one query URL. Either constructor
 * sets the core parts, and Add appends extra parameters. IsInitialized and IsComplete check what
 * is set, and ToString or URI builds the text. The image size lives on the Format object, so
 * SetImageSize changes the WMSImage that was passed in, wherever else it is used.
 */
using GIS.Model;
using System;
using System.Collections.Generic;

namespace WMS
{
    public class WMSRequest : IWMSRequest, IGisRequest
    {

        #region Settings
        internal WMSImage Format { get; set; }
        internal WMSServer Serwer { get; set; }

        internal WMSBBox Size { get; set; }

        internal WMSStyles Styles { get; set; }
        internal GisLayers Layers { get; set; }
        internal WMSVersion Version { get; set; }
        internal WMSCoordinates Crs { get; set; }

        internal WMSService Service { get; set; }
        #endregion 
        List<GisParam> _params;

        public WMSRequest(WMSServer server, WMSVersion ver, WMSCoordinates crs,WMSImage format, WMSBBox size, GisLayers layers, WMSStyles styles)
        {
            Service = new WMSService();
            Serwer = server;
            Version = ver;
            Crs = crs;
            Format = format;
            Size = size;
            Layers = layers;
            Styles = styles;
        }
        public WMSRequest(WMS_SelectedParams parameters)
        {
            Service = new WMSService();
            Serwer = parameters.Server;
            Version = parameters.ServiceVersion;
            Crs = parameters.CRS;
            Format = parameters.Image;
            Size = new WMSBBox(parameters.Range, parameters.ServiceVersion);
            Layers = parameters.Layers;
            Styles = parameters.Styles;
        }
        public override string ToString()
        {
            // The order is fixed: server, "?", then service, version, format (which also carries
            // WIDTH and HEIGHT), layers, CRS, the optional BBOX, styles and extras, joined by "&".
            // Call this only after IsInitialized, since a null core part throws
            // NullReferenceException.
            string result = Serwer.ToString() + "?"
                + Service.ToString() + "&"
                + Version.ToString() + "&"
                + Format.ToString() + "&"
                + Layers.ToString() + "&"
                + Crs.ToString();
            if(Size != null)
            {
                result += "&" + Size.ToString();
            }
            result += "&" + Styles.ToString();
            
            if(_params == null) return result;
            foreach(var param in _params)
            {
                // Null entries passed to Add are skipped here.
                if (param == null) continue;
                result += "&" + param.ToString(); 
            }
            
            return result;
        }

        /// <summary>
        /// Throws UriFormatException when the built text is not a valid absolute URI.
        /// </summary>
        public Uri URI() => new Uri(ToString());

        public void Add(GisParam param)
        {
            if (_params == null) _params = new List<GisParam>();
            _params.Add(param);
        }

        public double Width() => Format.W;
        public double Height() => Format.H;
        public string ImageExtension() => Format.Extension();
        /// <summary>
        /// A complete request also needs the bounding box, which ToString treats as optional.
        /// </summary>
        public bool IsComplete()
        {
            if (!IsInitialized()) return false;
            if (Size == null) return false;
            return true;
        }
        public bool IsInitialized()
        {
            if (Serwer == null) return false;
            if (Version == null) return false;
            if (Crs == null) return false;
            if (Format == null) return false;
            if (Layers == null) return false;
            if (Styles == null) return false;
            return true;
        }

        public void SetImageSize(int W, int H)
        {
            Format.W = W;
            Format.H = H;
        }
    }
}
