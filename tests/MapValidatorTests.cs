/*
 * Writes small PNG, XML and junk files to the temp folder and runs the map validator on each,
 * checking the result and the message it logs. The expected messages cover a valid map, an empty
 * path, a missing file, a service exception reply whose text is echoed, an unreadable image and a
 * single-colour image. The second test hands a log to the static WMSPrinter._printer, loads a
 * document with a non-numeric box coordinate, and expects FormatException in that log.
 */
using GIS.Utils;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Xunit;

namespace WMS.Tests
{
    public class MapValidatorTests
    {
        private static string TempFile(string name) => Path.Combine(Path.GetTempPath(), "wms-tests-" + name);

        /// <summary>
        /// Builds an image one pixel high with one pixel per colour given, so the number of
        /// distinct colours is set exactly.
        /// </summary>
        private static string Png(string name, params Color[] pixels)
        {
            string path = TempFile(name);
            using (Bitmap bitmap = new Bitmap(pixels.Length, 1))
            {
                for (int x = 0; x < pixels.Length; x++) bitmap.SetPixel(x, 0, pixels[x]);
                bitmap.Save(path, ImageFormat.Png);
            }
            return path;
        }

        private static (bool, string) Validate(string path)
        {
            StringWriter output = new StringWriter();
            GisImport_Log log = new GisImport_Log(output);
            bool valid = new WMS_Map_Validator(new WMS_Map { RasterPath = path }, ref log).IsValid();
            // TrimEnd drops the line ending that WriteLine adds, so the expected strings hold
            // none.
            return (valid, output.ToString().TrimEnd());
        }

        [Fact]
        public void ValidatesMapFilesAndLogsWhy()
        {
            string map = Png("map.png", Color.Red, Color.Blue);
            // Two distinct colours pass. The expected messages must match the logged text
            // character for character.
            Assert.Equal((true, "MapValidate: valid map dowloaded ! " + map), Validate(map));

            Assert.Equal((false, "MapValidate: Empty path !"), Validate(""));
            string missing = TempFile("missing.png");
            Assert.Equal((false, "MapValidate: File no exist ! " + missing), Validate(missing));

            string reply = TempFile("reply.xml");
            File.WriteAllText(reply, "<?xml version=\"1.0\"?>\n<ServiceExceptionReport version=\"1.3.0\">\n"
                + "  <ServiceException code=\"InvalidCRS\">CRS not supported</ServiceException>\n</ServiceExceptionReport>");
            Assert.Equal((false, "MapValidate: ErrorDownloaded ! CRS not supported"), Validate(reply));

            string junk = TempFile("junk.png");
            File.WriteAllBytes(junk, new byte[] { 1, 2, 3, 4, 5 });
            Assert.Equal((false, "MapValidate: Map is invalid image !"), Validate(junk));

            string flat = Png("flat.png", Color.White, Color.White);
            // Two white pixels give only one distinct colour, which the validator rejects.
            Assert.Equal((false, "MapValidate: Map is single color image!"), Validate(flat));
        }

        [Fact]
        public void ReaderParseErrorsReachTheLogHandedToWMSPrinter()
        {
            string path = TempFile("bad-box.xml");
            File.WriteAllText(path, "<WMS_Capabilities version=\"1.3.0\"><Capability><Layer><Name>a</Name>"
                + "<EX_GeographicBoundingBox><westBoundLongitude>west</westBoundLongitude>"
                + "</EX_GeographicBoundingBox></Layer></Capability></WMS_Capabilities>");
            StringWriter output = new StringWriter();
            WMSPrinter._printer = new GisImport_Log(output);
            try
            {
                new WMSCapabilitiesReader().Load(path);
            }
            finally
            {
                // Reset in finally so the static printer does not carry over into other tests,
                // even when Load throws.
                WMSPrinter._printer = null;
            }
            Assert.Contains("FormatException", output.ToString());
        }
    }
}
