/*
 * Loads sample capabilities documents from the data folder and checks what the reader builds:
 * version, title, size limit, image formats, CRS list, nested layer names, styles and layer boxes.
 * The 1.3.0 and 1.1.1 samples differ in the label of the coordinate parameter, CRS versus SRS. The
 * last test pins down the two failure modes: a missing file yields null, and an unknown layer name
 * throws.
 */
using DotSpatial.Projections;
using Library;
using WMS;
using WMS.Model;
using Xunit;

namespace WMS.Tests
{
    public class CapabilitiesReaderTests
    {
        internal static WMSCapabilities Load(string name)
            => (WMSCapabilities)new WMSCapabilitiesReader().Load("data/" + name);

        private static void AssertBox(BBox box, double minX, double minY, double maxX, double maxY)
        {
            // Tuple equality compares both coordinates exactly, so this helper only suits boxes
            // that need no tolerance.
            Assert.Equal((minX, minY), box.Min);
            Assert.Equal((maxX, maxY), box.Max);
        }

        [Fact]
        public void Reads130DocumentWithNestedGroup()
        {
            WMSCapabilities capabilities = Load("capabilities_1_3_0.xml");

            Assert.IsType<WMS_Ver1_3_0>(capabilities.Version);
            Assert.Equal("Test 1.3.0", capabilities.Title);
            Assert.Equal("MaxWidth=4096", capabilities.Width.ToString());
            Assert.Equal("png,jpeg", capabilities.ImagesFormats.Value());
            Assert.Equal("EPSG:2180,EPSG:4326,CRS:84,EPSG:3857", capabilities.CRS.ToString());
            Assert.IsType<PUWG1992>(capabilities.CRS[0]);
            Assert.IsType<WGS84>(capabilities.CRS[1]);
            Assert.IsAssignableFrom<WMSCRS>(capabilities.CRS[2]);
            Assert.IsType<WMSEPSG_fixed>(capabilities.CRS[3]);
            Assert.Equal("CRS=EPSG:2180", capabilities.CRS[0].ToString());

            // Names lists each group's nested members right after the group's own name, depth
            // first, and skips unnamed layers.
            Assert.Equal(new[] { "roads", "group", "parcels" }, capabilities.Layers.Names);
            Assert.Equal("roads,group,parcels", capabilities.Layers.Value());
            Assert.Equal("thin,thick", ((WMSLayer)capabilities.Layers["roads"]).Styles.Value());
            WMSLayer parcels = (WMSLayer)capabilities.Layers["parcels"];
            // A layer with no named style reads as one empty style name, so STYLES is an empty
            // string while Count is 1.
            Assert.Equal("", parcels.Styles.Value());
            Assert.Equal(1, parcels.Styles.Count);
            // Size reprojects only when no box is held under the requested code, so exact equality
            // here shows both boxes are returned as read.
            AssertBox(parcels.Size(ProjectionInfo.FromEpsgCode(4326)), 14, 49, 24, 55);
            AssertBox(parcels.Size(ProjectionInfo.FromEpsgCode(2180)), 100, 200, 300, 400);

            // IsValid turns true only after a server is assigned on the next line.
            Assert.False(capabilities.IsValid);
            capabilities.Server = new WMSServer("http://localhost/wms");
            Assert.True(capabilities.IsValid);
            // ToString joins the server, layer names, CRS list, version, formats and size limits
            // with vertical bars.
            Assert.Equal("http://localhost/wms|roads,group,parcels|EPSG:2180,EPSG:4326,CRS:84,EPSG:3857"
                + "|VERSION=1.3.0|IMAGES=png,jpeg|MaxWidth=4096xMaxHeight=3072", capabilities.ToString());
        }

        [Fact]
        public void Reads111DocumentWithAttributeBoxesAndSrs()
        {
            WMSCapabilities capabilities = Load("capabilities_1_1_1.xml");

            Assert.IsType<WMS_Ver1_1_1>(capabilities.Version);
            Assert.Equal("gif,png", capabilities.ImagesFormats.Value());
            Assert.Equal("EPSG:4326,EPSG:2180", capabilities.CRS.ToString());
            Assert.Equal("SRS=EPSG:4326", capabilities.CRS[0].ToString());
            WMSLayer rivers = (WMSLayer)capabilities.Layers["rivers"];
            AssertBox(rivers.Size(ProjectionInfo.FromEpsgCode(4326)), 21, 52, 22, 53);
            AssertBox(rivers.Size(ProjectionInfo.FromEpsgCode(2180)), 100, 200, 300, 400);
        }

        [Fact]
        public void MissingFileOrUnknownLayerName()
        {
            // Load returns null rather than throwing when the file does not exist.
            Assert.Null(new WMSCapabilitiesReader().Load("data/no_such_file.xml"));
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(
                () => Load("capabilities_1_3_0.xml").Layers["nothing"]);
        }
    }
}
