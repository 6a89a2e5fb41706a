/*
 * Coordinate system parameter whose value is "CRS:84", labelled by service version.
 */
namespace WMS
{
    internal class CRS84 : WMSCRS
    {
        public CRS84(WMSVersion v) : base(v) { }
        protected override string Number() => "84";
    }
}
