using GIS.Model;

namespace WMS
{
    /// <summary>
    /// A coordinate system request parameter. Its label depends on version: CRS for 1.3.0, SRS for
    /// 1.1.x. Value is Tag()+Number(), for example "EPSG:4326".
    /// </summary>
    public abstract class WMSCoordinates : GisParam
    {
        private WMSVersion _v;
        public abstract string Tag();
        protected abstract string Number();

        public WMSCoordinates(WMSVersion v)
        {
            _v = v;

        }
        public override string Label()
        {
            if (_v is WMS_Ver1_3_0) return "CRS";
            return "SRS";
        }
            
        public override string Value() => Tag() + Number();
    }
}
