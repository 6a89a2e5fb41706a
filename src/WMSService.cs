using GIS.Model;

namespace WMS
{
    /// <summary>
    /// Gives "SERVICE=WMS&amp;REQUEST=GetMap", the operation being named only here.
    /// </summary>
    public class WMSService : GisParam
    {
        public override string Label() => "SERVICE";
        public override string Value() => "WMS";
        public override string ToString() => base.ToString() + "&" + new WMSParam_Txt("REQUEST", "GetMap");
    }
}
