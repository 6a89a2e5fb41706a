/*
 * Holds the coordinate systems a server offers, at most one per case-insensitive value, and turns
 * the EPSG ones into DotSpatial projections. The capabilities reader adds each CRS or SRS entry
 * through Add. DefaultProjection prefers a projection matching EPSG 4326 and otherwise takes the
 * first one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DotSpatial.Projections;

namespace WMS
{
    public class WMSCRSs
    {

        private List<WMSCoordinates> _CRSs;
        public WMSCRSs()
        {
            _CRSs = new List<WMSCoordinates>();
        }
        public WMSCRSs(WMSCoordinates crs)
        {
            _CRSs = new List<WMSCoordinates>();
            _CRSs.Add(crs);

        }
        public int Count { get { return _CRSs.Count; } }

        public WMSCoordinates this[int key] { get => _CRSs[key]; set => _CRSs[key] = value; }
        public WMSCoordinates this[string key]
        {
            get
            {
                foreach (WMSCoordinates value in _CRSs)
                {
                    if (value.Value().Equals(key, StringComparison.InvariantCultureIgnoreCase))
                    {
                        return value;
                    }
                }

                throw new KeyNotFoundException();
            }
        }
        public void Add(WMSCoordinates crs)
        {
            // Repeats are ignored: with "EPSG:4326" held, adding "epsg:4326" compares equal and is
            // skipped.
            var result = _CRSs.FirstOrDefault(c => string.Compare( c.Value(),crs.Value(), true) == 0);
            if(result == null) _CRSs.Add(crs);
        }

        public List<string> Names
        {
            get
            {
                List<string> result = new List<string>();
                for (int i = 0; i < _CRSs.Count; i++)
                {
                    WMSCoordinates value = _CRSs[i];
                    result.Add(value.Value());
                }

                return result;
            }
        }
        public List<ProjectionInfo> Projections
        {
            get
            {
                List<ProjectionInfo> result = new List<ProjectionInfo> ();
                _CRSs.ForEach(n =>
                {
                    // Only EPSG entries count, so "CRS:84" gives no projection; the list is
                    // rebuilt on each access.
                    if (n is WMSEPSG value)
                    {
                        result.Add(ProjectionInfo.FromEpsgCode(value.Code));
                    }
                });
                return result;
            }
        }
        public ProjectionInfo DefaultProjection
        {
            get
            {
                var wgs84 = ProjectionInfo.FromEpsgCode(4326);
                if(Projections.Contains(wgs84) == true) return wgs84;
                // With no EPSG entry at all, First throws InvalidOperationException.
                return Projections.First();
            }
        }
        /// <summary>
        /// For example "EPSG:4326,CRS:84".
        /// </summary>
        public override string ToString() => string.Join(",", Names);
    }
}
