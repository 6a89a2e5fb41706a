/*
 * Builds a selection of two layers with default styles, a 2180 CRS and a fixed box, and checks the
 * GetMap address that WMSRequest writes for versions 1.3.0 and 1.1.1. The expected strings fix the
 * parameter order. Version 1.3.0 adds TRANSPARENT, labels the coordinate parameter CRS and swaps
 * the box axes; 1.1.1 uses SRS and keeps x,y order. The last test covers a request without a box
 * and one without layers.
 */
using Library;
using System.Collections.Generic;
using WMS.Model;
using Xunit;

namespace WMS.Tests
{
    public class RequestTests
    {
        private static WMS_SelectedParams Selected(WMSVersion version, WMSImage image)
        {
            WMSLayers layers = new WMSLayers();
            layers.Add(new WMSLayer("a", "A", new Dictionary<int, BBox>()));
            layers.Add(new WMSLayer("b", "B", new Dictionary<int, BBox>()));
            WMSStyles styles = new WMSStyles();
            // Two empty names, one per layer, produce STYLES=, in the address.
            styles.Add("");
            styles.Add("");
            return new WMS_SelectedParams
            {
                Server = new WMSServer("http://localhost/wms"),
                ServiceVersion = version,
                CRS = new PUWG1992(version),
                Image = image,
                Range = new BBox(10, 20, 30, 40),
                Layers = layers,
                Styles = styles
            };
        }

        [Fact]
        public void GetMapAddressFor130()
        {
            WMSRequest request = new WMSRequest(Selected(new WMS_Ver1_3_0(), new WMSPng()));
            request.SetImageSize(800, 600);

            Assert.Equal("http://localhost/wms?SERVICE=WMS&REQUEST=GetMap&VERSION=1.3.0&FORMAT=image/png"
                + "&WIDTH=800&HEIGHT=600&TRANSPARENT=TRUE&LAYERS=a,b&CRS=EPSG:2180&BBOX=20,10,40,30&STYLES=,",
                request.URI().OriginalString);
            Assert.Equal(800, request.Width());
            Assert.Equal("png", request.ImageExtension());
        }

        [Fact]
        public void GetMapAddressFor111()
        {
            WMSRequest request = new WMSRequest(Selected(new WMS_Ver1_1_1(), new WMSJpeg()));
            request.SetImageSize(800, 600);

            Assert.Equal("http://localhost/wms?SERVICE=WMS&REQUEST=GetMap&VERSION=1.1.1&FORMAT=image/jpeg"
                + "&WIDTH=800&HEIGHT=600&LAYERS=a,b&SRS=EPSG:2180&BBOX=10,20,30,40&STYLES=,", request.ToString());
        }

        [Fact]
        public void MissingPartsAndBox()
        {
            WMS_SelectedParams selected = Selected(new WMS_Ver1_3_0(), new WMSPng());
            WMSRequest noBox = new WMSRequest(selected.Server, selected.ServiceVersion, selected.CRS,
                selected.Image, null, selected.Layers, selected.Styles);
            // A null box still counts as initialized, but the request is not complete.
            Assert.True(noBox.IsInitialized());
            Assert.False(noBox.IsComplete());

            selected.Range = null;
            // A missing box is written into the address as placeholder text instead of throwing.
            Assert.Contains("&BBOX=WMSBBox range not selected!&", new WMSRequest(selected).ToString());
            selected.Layers = null;
            // Without layers, the request does not count as initialized.
            Assert.False(new WMSRequest(selected).IsInitialized());
        }
    }
}
