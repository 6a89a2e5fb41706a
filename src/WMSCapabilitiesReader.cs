/*
 * Parses a WMS capabilities XML file into a WMSCapabilities object in one forward pass. Load walks
 * the document with an XmlReader, and when it meets the root, Service, GetMap or an outer Layer
 * element it hands that element to an encode method, which fills the shared Capabilities field.
 * Layers are parsed recursively, and each layer's bounding boxes are stored per EPSG code, with
 * geographic boxes under 4326. Coordinate systems from every layer go into one shared list and are
 * labelled by the version read from the root element, so the root must be handled first.
 */
using GIS.Model;
using Library;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;

using  DotSpatial.Projections;
using WMS.Model;

namespace WMS
{
    public class WMSCapabilitiesReader : IGisCapabilitiesReader
    {
        /// <summary>
        /// Replaced on each Load and filled in place by the encode methods, so it holds the last
        /// file read.
        /// </summary>
        public WMSCapabilities Capabilities;

        public WMSCapabilitiesReader() { }
        /// <summary>
        /// Either root element name is accepted; the version comes from its version attribute.
        /// </summary>
        private List<string> CapabilitiesNames =>  new List<string> { "WMS_Capabilities", "WMT_MS_Capabilities" };
        /// <summary>
        /// Its AuthorityCode keys geographic boxes, and it is the fallback projection for boxes
        /// whose CRS cannot be read.
        /// </summary>
        private ProjectionInfo wgs84 = ProjectionInfo.FromEpsgCode(4326);

        public IGisDataConfig Load(string path)
        {
            // A missing file gives null, not an empty result.
            if (File.Exists(path) == false) return null;

            Capabilities = new WMSCapabilities();
        
            XmlReaderSettings settings = new XmlReaderSettings();
            
            // Parse lets files with a DOCTYPE load; under the default setting the reader would
            // throw on them.
            settings.DtdProcessing = DtdProcessing.Parse;
            settings.XmlResolver = null;

            using (XmlReader reader = XmlReader.Create(path, settings))
            {
                while (reader.Read())
                {

                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // Version must be set before any CRS entries are built, because their
                            // label depends on it. An unrecognized version leaves it null, so
                            // those entries are labelled SRS and IsValid reports false.
                            if (CapabilitiesNames.Contains(reader.Name))
                            {
                                encodeVersion(reader.GetAttribute("version"));
                            }
                            else if (reader.Name == "Service") { if (encodeService(reader)) continue; }
                            else if (reader.Name == "GetMap") { if (encodeMap(reader)) continue; }
                            else if (reader.Name == "Layer")
                            {
                                // ReadFrom consumes the whole element with its nested layers,
                                // which encodeLayer handles by recursion, so the loop never meets
                                // inner Layer elements; a second outer Layer would replace the
                                // first.
                                if(XNode.ReadFrom(reader) is XElement el)
                                {
                                    if(el.Name.LocalName == "Layer")
                                    {
                                        var layer = encodeLayer(el);
                                        Capabilities.Layers = layer as GisLayers;
                                    }
                                }
                            }
                            break;
                        default:
                            break;

                    }
                }

                reader.Close();
            }

            // Parts the file lacks stay at their defaults; callers check IsValid.
            return Capabilities;
        }
        /// <summary>
        /// Consumes the GetMap element and adds one image type per recognized Format child; unknown
        /// formats are dropped and repeats are kept. It returns false only when the node read is
        /// not an element.
        /// </summary>
        private bool encodeMap(XmlReader reader)
        {
            XElement el = XNode.ReadFrom(reader) as XElement;
            if (el == null) return false;
            foreach (var xParam in el.Elements())
            {
                if(xParam.Name.LocalName == "Format")
                {
                    WMSImage image = WMSImageFactory.Create(xParam.Value);
                    if(image != null)Capabilities.ImagesFormats.Add(image);
                }  
                
            }

            return true;

        }
        /// <summary>
        /// Only direct children of Service are read. MaxWidth and MaxHeight keep their tag as
        /// label, so &lt;MaxWidth&gt;4096&lt;/MaxWidth&gt; becomes a text parameter labelled
        /// "MaxWidth" with value "4096"; without them Width and Height stay null.
        /// </summary>
        private bool encodeService(XmlReader reader)
        {
            XElement el = XNode.ReadFrom(reader) as XElement;
            if (el == null) return false;

            
            foreach (var xParam in el.Elements())
            {
                var paramName = xParam.Name.LocalName;

            
                if (paramName == "MaxWidth")
                {
                   
                    var paramValue = xParam.Value;
                    Capabilities.Width = new WMSParam_Txt(paramName, paramValue);
                }
                if (paramName == "MaxHeight")
                {

                    var paramValue = xParam.Value;
                    Capabilities.Height = new WMSParam_Txt(paramName, paramValue);
                }
                if (paramName == "Title")
                {
                    Capabilities.Title = xParam.Value;

                }
            }

            return true;
        }
        
        /// <summary>
        /// Returns a WMSLayers group when the element has child Layer elements, and otherwise a
        /// single WMSLayer carrying its bounding boxes; the group takes this element's name, title
        /// and styles.
        /// </summary>
        private IGisLayer encodeLayer(XElement el)
        {
            try
            {
                WMSLayers layers = new WMSLayers();
                string name = "";
                string title = "";
                WMSStyles styles = new WMSStyles();
                // Keyed by EPSG code, one box per code. A later box with the same code overwrites
                // an earlier one, so an EX_GeographicBoundingBox followed by a BoundingBox with
                // CRS "EPSG:4326" keeps the second.
                Dictionary<int, BBox> ranges = new Dictionary<int, BBox>(); 
                WMSCRSs crs = new WMSCRSs();
                foreach (var xParam in el.Elements())
                {
                    string tag = xParam.Name.LocalName;

                    if (tag == "Layer")
                    {
                        var subLayer = encodeLayer(xParam);
                        layers.Add(subLayer);
                    }
                    else if (tag == "Name")
                    {
                        name = xParam.Value;
                    }
                    else if (tag == "Title")
                    {
                        title = xParam.Value;
                    }
                    else if (tag == "Style")
                    {
                        foreach (var subXParam in xParam.Elements())
                        {
                            if (subXParam.Name.LocalName == "Name")
                            {
                                styles.Add(new WMSStyle(subXParam.Value));
                            }
                        }
                    }
                    else if (tag == "EX_GeographicBoundingBox")
                    {
                        var range = encode_EX_GeographicBoundingBox(xParam);
                        
                        ranges[wgs84.AuthorityCode] = range; 
                    }
                    else if (tag == "LatLonBoundingBox")
                    {
                        var range = encode_LatLonBoundingBox(xParam);
                        
                        ranges[wgs84.AuthorityCode] = range; 
                    }
                    else if (tag == "BoundingBox")
                    {
                        var local = encode_LocalBoundingBox(xParam);
                        // The key is null for an EPSG number the library does not know, and such a
                        // box is skipped.
                        if (local.Key != null)
                        {
                            ranges[local.Key.AuthorityCode] = local.Value;
                        }
                    }
                    else if (tag == "CRS")
                    {
                        // CRS and SRS entries go into the capabilities-wide list, not into this
                        // layer, and Add drops repeats, so a system listed by many layers appears
                        // once.
                        encodeCRS(xParam);
                    }
                    else if (tag == "SRS")
                    {
                        encodeCRS(xParam);
                    }

                }

                if (layers.Count > 0)
                {
                    if (!string.IsNullOrEmpty(name))
                        layers.SetName(name);
                    if (!string.IsNullOrEmpty(title))
                        layers.SetTitle(title);
                    layers.Styles = styles;
                    // A layer with no Style names gets one empty name, so Styles is never empty.
                    if (layers.Styles.Count == 0) layers.Styles.Add("");
                    return layers;
                }
                
                
                WMSLayer layer = new WMSLayer(name, title,ranges);
                layer.Styles = styles;
                if (layer.Styles.Count == 0) layer.Styles.Add("");

                return layer;
            }
            catch (Exception ex)
            {

                throw ex;
            }
        }
        /// <summary>
        /// Known systems are matched by value ignoring case, so "crs:84" yields CRS84. Anything
        /// else becomes WMSEPSG_fixed; for example "EPSG:3857" is stored as the number "3857".
        /// </summary>
        private void encodeCRS(XElement elem)
        {
            string val = elem.Value;

            WMSCoordinates wgs1984 = new WGS84(Capabilities.Version);
            WMSCoordinates puwg1992 = new PUWG1992(Capabilities.Version);
            WMSCoordinates crs84 = new CRS84(Capabilities.Version);
            if (val.Equals(wgs1984.Value(), StringComparison.InvariantCultureIgnoreCase))
            {
                Capabilities.CRS.Add(wgs1984);
                return;
            }
            if (val.Equals(puwg1992.Value(), StringComparison.InvariantCultureIgnoreCase))
            {
                Capabilities.CRS.Add(puwg1992);
                return;
            }
            if (val.Equals(crs84.Value(), StringComparison.InvariantCultureIgnoreCase))
            {
                Capabilities.CRS.Add(crs84);
                return;
            }

            Capabilities.CRS.Add(new WMSEPSG_fixed(Capabilities.Version, val));

        }
        /// <summary>
        /// Reads the geographic box from child elements: longitudes give X and latitudes give Y.
        /// Sides start at 0. If a value fails to parse, the sides read before it are kept, the rest
        /// stay 0, and the error goes to WMSPrinter. Example: west 14.1, east 24.2, south 49 and
        /// north 54.8 give Min (14.1, 49) and Max (24.2, 54.8).
        /// </summary>
        private BBox encode_EX_GeographicBoundingBox(XElement xBox)
        {
            BBox range = new BBox(0, 0, 0, 0);

            CultureInfo provider = CultureInfo.InvariantCulture;
            try
            {
                // Values are parsed with "." as decimal separator whatever the machine culture.
                NumberFormatInfo format = (NumberFormatInfo)provider.NumberFormat.Clone();
                format.NumberDecimalSeparator = ".";
                foreach (var elem in xBox.Elements())
                {
                    if (elem.Name.LocalName == "westBoundLongitude")
                    {
                        range.SetMinX(Convert.ToDouble(elem.Value, format));
                    }
                    else if (elem.Name.LocalName == "eastBoundLongitude")
                    {
                        range.SetMaxX(Convert.ToDouble(elem.Value, format));
                    }
                    else if (elem.Name.LocalName == "southBoundLatitude")
                    {
                        range.SetMinY(Convert.ToDouble(elem.Value, format));
                    }
                    else if (elem.Name.LocalName == "northBoundLatitude")
                    {
                        range.SetMaxY(Convert.ToDouble(elem.Value, format));
                    }
                }
            }
            catch (System.SystemException ex)
            {
                WMSPrinter.Print("\n");
                WMSPrinter.Print(ex.ToString());
            }
            return range;
        }

        /// <summary>
        /// Same parsing and failure rules as the geographic box, with X and Y taken directly from
        /// minx, maxx, miny and maxy.
        /// </summary>
        private BBox encode_LatLonBoundingBox(XElement xBox)
        {
            BBox range = new BBox(0, 0, 0, 0);

            CultureInfo provider = CultureInfo.InvariantCulture;
            try
            {
                NumberFormatInfo format = (NumberFormatInfo)provider.NumberFormat.Clone();
                format.NumberDecimalSeparator = ".";
                // LatLonBoundingBox is an empty element: its sides are attributes.
                foreach (var attribute in xBox.Attributes())
                {
                    if (attribute.Name.LocalName == "minx")
                    {
                        range.SetMinX(Convert.ToDouble(attribute.Value, format));
                    }
                    else if (attribute.Name.LocalName == "maxx")
                    {
                        range.SetMaxX(Convert.ToDouble(attribute.Value, format));
                    }
                    else if (attribute.Name.LocalName == "miny")
                    {
                        range.SetMinY(Convert.ToDouble(attribute.Value, format));
                    }
                    else if (attribute.Name.LocalName == "maxy")
                    {
                        range.SetMaxY(Convert.ToDouble(attribute.Value, format));
                    }
                }
            }
            catch (System.SystemException ex)
            {
                WMSPrinter.Print("\n");
                WMSPrinter.Print(ex.ToString());
            }
            
            return range;
        }

        /// <summary>
        /// A CRS (1.3.0) or SRS (1.1.x) attribute is used only in the form "prefix:number" with an
        /// EPSG number the library knows. A number it does not know, such as "CRS:84" read as code
        /// 84, gives a null key. Anything else, such as a three-part URN, falls back to WGS84.
        /// </summary>
        private KeyValuePair<ProjectionInfo, BBox> encode_LocalBoundingBox(XElement xBox)
        {

            // Sides start at 0. If the projection lookup throws, the method returns at once, so
            // attributes after the CRS one stay unread; the null key makes encodeLayer drop that
            // box anyway.
            BBox range = new BBox(0, 0, 0, 0);

            ProjectionInfo crs = null;

            CultureInfo provider = CultureInfo.InvariantCulture;
            try
            {
                NumberFormatInfo format = (NumberFormatInfo)provider.NumberFormat.Clone();
                format.NumberDecimalSeparator = ".";
                foreach (var attribute in xBox.Attributes())
                {
                    // Comparing the XName with a plain string matches only attributes in no
                    // namespace.
                    if (attribute.Name == "minx")
                    {
                        range.SetMinX(Convert.ToDouble(attribute.Value, format));
                    }
                    else if (attribute.Name == "maxx")
                    {
                        range.SetMaxX(Convert.ToDouble(attribute.Value, format));
                    }
                    else if (attribute.Name == "miny")
                    {
                        range.SetMinY(Convert.ToDouble(attribute.Value, format));
                    }
                    else if (attribute.Name == "maxy")
                    {
                        range.SetMaxY(Convert.ToDouble(attribute.Value, format));
                    }
                    else if (attribute.Name == "CRS" || attribute.Name == "SRS")
                    {
                        var splits = attribute.Value.Split(':');
                        // Example: "EPSG:2180" splits into two parts and gives code 2180.
                        if (splits.Length == 2 && int.TryParse(splits[1], out var code))
                        {
                            try
                            {
                                crs = ProjectionInfo.FromEpsgCode(code);
                            }
                            catch { return new KeyValuePair<ProjectionInfo, BBox>(null, range); }


                        }
                    }
                }
            }
            catch (System.SystemException ex)
            {
                WMSPrinter.Print("\n");
                WMSPrinter.Print(ex.ToString());

            }
            // Also reached when a number fails to parse before any CRS attribute was read.
            if(crs == null) crs = wgs84;

            return new KeyValuePair<ProjectionInfo, BBox>(crs, range);
        }

        /// <summary>
        /// Matches the exact text only; "1.3" or a missing attribute leaves Version as it was,
        /// which is null on a fresh load.
        /// </summary>
        private void encodeVersion(string val)
        {
            if (val == "1.1.0")
            {
                Capabilities.Version = new WMS_Ver1_1_0();
            }
            else if (val == "1.1.1")
            {
                Capabilities.Version = new WMS_Ver1_1_1();
            }
            else if (val == "1.3.0")
            {
                Capabilities.Version = new WMS_Ver1_3_0();
            }
        }
    }
}
