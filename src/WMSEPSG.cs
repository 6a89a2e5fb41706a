/*
 * Coordinate parameters with the "EPSG:" prefix. Subclasses supply only the number, and Code
 * parses it as an integer, throwing FormatException when it is not numeric.
 */
using DotSpatial.Projections;
using System;

namespace WMS
{
    public abstract class WMSEPSG : WMSCoordinates
    {
        public abstract string EPSG();
        public WMSEPSG(WMSVersion v) : base(v) { }
        public override string Tag() => "EPSG:";
        protected override string Number() => EPSG();

        public int Code => int.Parse(EPSG());
        

    }

    public class WMSEPSG_fixed : WMSEPSG
    {
        private string _epsg;
        public WMSEPSG_fixed(WMSVersion v, string epsg) : base(v)
        {
            // Only an exact "EPSG:" prefix is removed: "EPSG:3857" keeps "3857", while "epsg:3857"
            // stays whole.
            _epsg = epsg.Replace(Tag(), "");
        }
        public WMSEPSG_fixed(WMSVersion v, ProjectionInfo epsg) : base(v) { 
            _epsg = epsg.AuthorityCode.ToString();
        }
        public override string EPSG() => _epsg;

       
    }
}
