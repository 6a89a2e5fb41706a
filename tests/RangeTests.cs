/*
 * Checks how a CRS list picks its default projection and how WMS_RangeReader merges layer boxes
 * into one extent in a chosen projection. Range accepts either named layers or all layers. It
 * returns null when the name list is empty or holds an unknown name, and it logs the exception
 * only in the second case.
 */
using DotSpatial.Projections;
using GIS.Utils;
using Library;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace WMS.Tests
{
    public class RangeTests
    {
        private static readonly ProjectionInfo Wgs84 = ProjectionInfo.FromEpsgCode(4326);
        private static readonly ProjectionInfo Puwg1992 = ProjectionInfo.FromEpsgCode(2180);

        [Fact]
        public void DefaultProjectionPrefersWgs84ElseFirstEpsg()
        {
            WMSCRSs listed = CapabilitiesReaderTests.Load("capabilities_1_3_0.xml").CRS;
            // CRS:84 is not an EPSG entry, so Projections holds three codes in document order.
            Assert.Equal(new[] { 2180, 4326, 3857 }, listed.Projections.Select(p => p.AuthorityCode));
            // 4326 is chosen as the default even though 2180 is listed first.
            Assert.Equal(4326, listed.DefaultProjection.AuthorityCode);

            WMSCRSs crs = new WMSCRSs(new WMSEPSG_fixed(new WMS_Ver1_3_0(), "EPSG:3857"));
            crs.Add(new PUWG1992(new WMS_Ver1_3_0()));
            // Without 4326, the first EPSG entry, 3857, becomes the default.
            Assert.Equal(3857, crs.DefaultProjection.AuthorityCode);
        }

        [Fact]
        public void RangeCoversNamedLayersAndReprojectsWgs84Boxes()
        {
            WMSCapabilities capabilities = CapabilitiesReaderTests.Load("capabilities_1_3_0.xml");
            WMS_RangeReader reader = new WMS_RangeReader(new GisImport_Log(TextWriter.Null));

            BBox both = reader.Range(capabilities, new List<string> { "roads", "parcels" }, Wgs84);
            Assert.Equal((14d, 49d), both.Min);
            // Worked union: parcels gives (14, 49) to (24, 55), and roads raises the maximum X to
            // 25, giving (14, 49) to (25, 55).
            Assert.Equal((25d, 55d), both.Max);
            BBox all = reader.Range(capabilities, Wgs84);
            // Taking all layers gives the same extent, so the remaining layers add no area beyond
            // these two.
            Assert.Equal((both.Min, both.Max), (all.Min, all.Max));

            BBox roads = reader.Range(capabilities, new List<string> { "roads" }, Puwg1992);
            // Compared within 1.0 rather than exactly, since these corners come out of a
            // reprojection.
            Assert.Equal(637253, roads.Min.X, 1.0);
            Assert.Equal(461197, roads.Min.Y, 1.0);
            Assert.True(roads.Max.X > roads.Min.X && roads.Max.Y > roads.Min.Y);
        }

        [Fact]
        public void RangeOfNoLayersOrUnknownLayerIsNull()
        {
            StringWriter output = new StringWriter();
            WMS_RangeReader reader = new WMS_RangeReader(new GisImport_Log(output));
            WMSCapabilities capabilities = CapabilitiesReaderTests.Load("capabilities_1_3_0.xml");

            // An empty name list returns null without writing anything to the log.
            Assert.Null(reader.Range(capabilities, new List<string>(), Wgs84));
            Assert.Equal("", output.ToString());
            // One unknown name makes the whole range null even though roads exists, and the
            // indexer's KeyNotFoundException is logged.
            Assert.Null(reader.Range(capabilities, new List<string> { "roads", "nothing" }, Wgs84));
            Assert.Contains("KeyNotFoundException", output.ToString());
        }
    }
}
