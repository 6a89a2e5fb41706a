/*
 * EPSG coordinate system parameter with value "EPSG:2180", labelled by service version.
 */
namespace WMS
{
    public class PUWG1992 : WMSEPSG
    {
        public PUWG1992(WMSVersion v) : base(v) { }
        public override string EPSG() => "2180";
    }
}
