/*
 * Computes the combined extent of chosen layers in a target projection by growing one box with
 * each layer's corners.
 */
using DotSpatial.Projections;
using GIS.Utils;
using Library;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WMS
{
    public class WMS_RangeReader
    {
        private GisImport_Log log;
        public WMS_RangeReader(GisImport_Log log) { this.log = log; }
        public BBox Range(WMSCapabilities model, List<string> layerNames, ProjectionInfo targetProjection)
        {

            // An empty name list gives null, and so does any exception, which is logged instead of
            // thrown.
            if (layerNames.Count == 0) return null; 
            try
            {
                BBox result = new BBox();
                layerNames.ForEach(n =>
                {
                    BBox size = model.Layers[n].Size(targetProjection);
                    // Layers without an extent are skipped, so if none has one the result is the
                    // untouched new BBox.
                    if(! size.IsNull())
                    {
                        result.Add(size.Min);
                        result.Add(size.Max);
                    }
                });

                return result;
            }
            catch (Exception ex)
            {
                log.Exception(ex);
                return null;
            }

        }
        /// <summary>
        /// Uses every layer name from the capabilities.
        /// </summary>
        public BBox Range(WMSCapabilities capabilities, ProjectionInfo targetProjection)
             => Range(capabilities, capabilities.Layers.Names, targetProjection);

    }
}
