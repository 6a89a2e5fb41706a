using DotSpatial.Projections;
using GIS.Model;
using Library;
using System.Collections.Generic;
using System.Linq;

namespace WMS.Model
{
    /// <summary>
    /// A layer with no sub-layers. Its extents are kept by EPSG code.
    /// </summary>
    public class WMSLayer : IGisLayer
    {
        private string _title;
        private Dictionary<int, BBox> _ranges;
        public string Name { get; }
        public WMSStyles Styles { get; set; }

        public WMSLayer(string name, string title, Dictionary<int, BBox> ranges)
        {
            Name = name;
            _title = title;
            _ranges = ranges;
        }

        /// <summary>
        /// The box held under the projection's code; otherwise a held box, the WGS84 one where
        /// there is one, with its two corners reprojected. An empty BBox when none is held.
        /// </summary>
        public BBox Size(ProjectionInfo projection)
        {
            if (_ranges.TryGetValue(projection.AuthorityCode, out BBox held)) return held;
            if (_ranges.Count == 0) return new BBox();

            int code = _ranges.ContainsKey(4326) ? 4326 : _ranges.Keys.First();
            BBox source = _ranges[code];
            double[] xy = { source.Min.X, source.Min.Y, source.Max.X, source.Max.Y };
            Reproject.ReprojectPoints(xy, null, ProjectionInfo.FromEpsgCode(code), projection, 0, 2);
            BBox result = new BBox();
            result.Add((xy[0], xy[1]));
            result.Add((xy[2], xy[3]));
            return result;
        }
    }
}
