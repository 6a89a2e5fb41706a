/*
 * Loads the capabilities file named by the first argument and attaches the server address from the
 * second. It prints whether the document is valid and which CRS it offers, then the extent of all
 * layers in a chosen projection and a GetMap address for an 800 by 600 image. The log goes to
 * WMSPrinter before loading, so messages raised while reading reach the console. A third argument
 * gives the EPSG code; otherwise the default projection is used. A fourth names a map file to
 * check.
 */
using DotSpatial.Projections;
using GIS.Utils;
using Library;
using System;
using WMS;
using WMS.Model;

namespace Example
{
    /// <summary>
    /// Reads a capabilities file, prints what it offers and the GetMap address for all its layers,
    /// and checks a downloaded map file when one is given.
    /// Arguments: capabilities-file server-address [EPSG code] [map file]
    /// </summary>
    internal class Program
    {
        static int Main(string[] args)
        {
            GisImport_Log log = new GisImport_Log(Console.Out);
            WMSPrinter._printer = log;

            WMSCapabilities capabilities = new WMSCapabilitiesReader().Load(args[0]) as WMSCapabilities;
            if (capabilities == null)
            {
                Console.WriteLine("No such file: " + args[0]);
                return 1;
            }
            // Set before IsValid is read, because the tests show a loaded document stays invalid
            // until it has a server.
            capabilities.Server = new WMSServer(args[1]);
            Console.WriteLine("Valid: " + capabilities.IsValid);
            if (capabilities.IsValid) Console.WriteLine(capabilities);
            Console.WriteLine("CRS: " + string.Join(", ", capabilities.CRS.Names));
            Console.WriteLine("Default projection: EPSG:" + capabilities.CRS.DefaultProjection.AuthorityCode);

            ProjectionInfo projection = args.Length > 2
                ? ProjectionInfo.FromEpsgCode(int.Parse(args[2])) : capabilities.CRS.DefaultProjection;
            BBox range = new WMS_RangeReader(log).Range(capabilities, projection);
            // Range may return null, as the tests show for an empty or unknown layer list, so the
            // ?. operators print blanks instead of throwing.
            Console.WriteLine("Range in EPSG:" + projection.AuthorityCode + ": " + range?.Min + " " + range?.Max);

            WMSRequest request = new WMSRequest(new WMS_SelectedParams
            {
                Server = capabilities.Server,
                ServiceVersion = capabilities.Version,
                CRS = new WMSEPSG_fixed(capabilities.Version, projection),
                Image = capabilities.ImagesFormats[0],
                Range = range,
                Layers = capabilities.Layers,
                Styles = ((WMSLayers)capabilities.Layers).Styles
            });
            request.SetImageSize(800, 600);
            Console.WriteLine(request.URI());

            if (args.Length > 3)
            {
                bool valid = new WMS_Map_Validator(new WMS_Map { RasterPath = args[3] }, ref log).IsValid();
                Console.WriteLine("Map valid: " + valid);
            }
            return 0;
        }
    }
}
