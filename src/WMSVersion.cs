using GIS.Model;

namespace WMS
{
    /// <summary>
    /// The VERSION parameter; each version is its own subclass.
    /// </summary>
    public abstract class WMSVersion : GisParam
    {
        public override string Label() => "VERSION";
    }
}
