// Stand-in for DotSpatial.Projections, which no registry here serves: only the members that the
// library calls. It knows EPSG 4326, 2180 and 3857, each as a ProjNET coordinate system.
using ProjNet.CoordinateSystems;
using System;

namespace DotSpatial.Projections
{
    /// <summary>
    /// A coordinate system known by its EPSG code; two instances with the same code are equal.
    /// </summary>
    public class ProjectionInfo
    {
        private const string Puwg1992Wkt = "PROJCS[\"ETRS89 / Poland CS92\",GEOGCS[\"ETRS89\","
            + "DATUM[\"European_Terrestrial_Reference_System_1989\",SPHEROID[\"GRS 1980\",6378137,298.257222101],"
            + "TOWGS84[0,0,0,0,0,0,0]],PRIMEM[\"Greenwich\",0],UNIT[\"degree\",0.0174532925199433]],"
            + "PROJECTION[\"Transverse_Mercator\"],PARAMETER[\"latitude_of_origin\",0],"
            + "PARAMETER[\"central_meridian\",19],PARAMETER[\"scale_factor\",0.9993],"
            + "PARAMETER[\"false_easting\",500000],PARAMETER[\"false_northing\",-5300000],"
            + "UNIT[\"metre\",1],AUTHORITY[\"EPSG\",\"2180\"]]";

        public int AuthorityCode { get; }
        internal CoordinateSystem CoordinateSystem { get; }

        private ProjectionInfo(int code, CoordinateSystem coordinateSystem)
        {
            AuthorityCode = code;
            CoordinateSystem = coordinateSystem;
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for a code this stand-in does not know.
        /// </summary>
        public static ProjectionInfo FromEpsgCode(int code)
        {
            switch (code)
            {
                case 4326: return new ProjectionInfo(code, GeographicCoordinateSystem.WGS84);
                case 3857: return new ProjectionInfo(code, ProjectedCoordinateSystem.WebMercator);
                case 2180: return new ProjectionInfo(code, new CoordinateSystemFactory().CreateFromWkt(Puwg1992Wkt));
                default: throw new ArgumentOutOfRangeException(nameof(code), code, "Unknown EPSG code");
            }
        }

        public override bool Equals(object obj) => obj is ProjectionInfo other && other.AuthorityCode == AuthorityCode;
        public override int GetHashCode() => AuthorityCode;
    }
}
